/*
 * Each frame turns this object to face its target on the horizontal plane and destroys it once the
 * target is null; Target must be called before the first Update.
 */
using UnityEngine;

[System.Serializable]
public class LookAtTarget : MonoBehaviour
{
	private Transform target;
	
	public virtual void Update ()
	{
		if (target != null)
			transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
		else
			Destroy(gameObject);
	}
	
	public virtual void Target (Transform t)
	{
		target = t;
	}

}
