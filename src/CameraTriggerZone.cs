/*
 * Switches a camera on while a collider not tagged theTag enters this trigger, and off when one
 * tagged theTag enters or anything exits.
 */
using UnityEngine;

[System.Serializable]
public class CameraTriggerZone : MonoBehaviour
{		
	/// <summary>
	/// Camera who can see the tags
	/// </summary>
	public Camera cam;
	public string theTag="";
	public MonoBehaviour distScript;
	

	public virtual void Update ()
	{	
	}
	
	public virtual void OnTriggerEnter (Collider hit)
	{	
		if (hit.transform.tag != theTag)
			cam.enabled = true;
		else
			cam.enabled = false;
	}
	
	public virtual void OnTriggerExit ()
	{
		cam.enabled = false;
	}
}
