/*
 * Keeps a character's run clip playing at a fixed speed every physics step, and spawns dust at a
 * spawn point on request.
 */
using UnityEngine;

[System.Serializable]
public class RunAnimationPlayer : MonoBehaviour
{
	public GameObject animatedChar;
	
	public string runAnimation = "";
	public float runAnimationFadeInTime = 0;
	public float runAnimationSpeed = 1.5f;
	
	public GameObject dust;
	public Transform dustSpawn;
	

	public virtual void Start()
	{	
	}
	

	public virtual void FixedUpdate()
	{	
		animatedChar.animation.Play(runAnimation);
		animatedChar.animation[runAnimation].speed = runAnimationSpeed;
	}
	
	public virtual void CallDust()
	{	
		// Keeps the spawn's pitch and yaw and drops its roll, so the dust stands upright.
		Quaternion direction = dustSpawn.rotation;
		direction.eulerAngles = new Vector3(direction.eulerAngles.x, direction.eulerAngles.y, 0);		
		// Dust is placed at world height 0, under the spawn point.
		Instantiate(dust, new Vector3(dustSpawn.position.x, 0, dustSpawn.position.z) , direction);
	}
}
