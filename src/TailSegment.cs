/*
 * Grows a tail segment by the shared tail size level, lightens its body, and joins it to target.
 */
using UnityEngine;

[System.Serializable]
public class TailSegment : MonoBehaviour
{	
	
	public ConfigurableJoint joint;
	public Rigidbody target;

	public virtual void Awake() 
	{	
		// The factor is 1 + 0.15 per level; level 2 gives 1.3.
		transform.localPosition = transform.localPosition*(1+0.3f*jerboaSystem.tailSizeLv/2);
		transform.localScale = Vector3.one*(1 + 0.3f*jerboaSystem.tailSizeLv/2);
		// Each Awake cuts the mass to a tenth.
		rigidbody.mass = rigidbody.mass*0.1f;
	}

	public virtual void Start ()
	{	
		joint.connectedBody = target;
		
		joint.anchor = new Vector3(0,0,1);
	}
	
}
