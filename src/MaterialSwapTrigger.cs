using UnityEngine;

[System.Serializable]
public class MaterialSwapTrigger : MonoBehaviour
{	
	/// <summary>
	/// The original material.
	/// </summary>
	public Material origMat;
	/// <summary>
	/// The trasparent material.
	/// </summary>
	public Material transMat;

	public virtual void Update ()
	{
	}
	
	public virtual void OnTriggerEnter ()
	{
		// Swaps on any entry; the first exit restores origMat even if others remain inside.
		gameObject.renderer.material = transMat;
	}
	
	public virtual void OnTriggerExit ()
	{
		gameObject.renderer.material = origMat;
	}
	
}
