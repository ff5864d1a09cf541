/*
 * Each frame moves this object onto targetTransform and, if faceForward, also copies its forward
 * direction; Start caches this object's transform.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform;
	public bool faceForward = false;
	private Transform thisTransform;


	public virtual void Start() 
	{
		thisTransform = transform;
	}
	
	public virtual void Update() 
	{
		thisTransform.position = targetTransform.position;
		
		if (faceForward)
			thisTransform.forward = targetTransform.forward; 
	}
}
