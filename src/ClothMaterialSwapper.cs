/*
 * Swaps the SkinnedMeshRenderer's material to transMat when something enters this trigger, and
 * back to origMat when anything leaves.
 */
using UnityEngine;

[System.Serializable]
public class ClothMaterialSwapper : MonoBehaviour
{	
	public Material origMat;
	public Material transMat;
	
	public bool cloth = false;

	public virtual void Update ()
	{
	}
	
	public virtual void OnTriggerEnter ()
	{
		gameObject.GetComponent<SkinnedMeshRenderer>().material = transMat;
	}
	
	public virtual void OnTriggerExit ()
	{
		gameObject.GetComponent<SkinnedMeshRenderer>().material = origMat;
	}	
	
}
