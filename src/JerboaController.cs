/*
 * Drives the player jerboa through a CharacterController. While grounded, FixedUpdate turns the
 * Vertical and Horizontal axes into forward speed, turn, body lean and head turn; it then adds
 * gravity, moves, and reads ground contact from the collision flags. Speed and turning come from
 * the shared jerboaSystem stats, which Start refreshes, and its gameOver flag freezes movement and
 * plays the death clip. Worm triggers feed the shared gauge, while enemy triggers bounce the
 * jerboa back, drain the gauge and show an exclamation marker for two seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent (typeof(CharacterController))]
public class JerboaController : MonoBehaviour
{	
	public float jumpSpeed = 30;
	public float fallBack = 16;
	public bool mute = false;
	public float rotationFWSpeed = 20.0f;
	public float gravity = 200.0f;
	
	public GameObject animatedChar;
	
	public string runAnimation = "";
	public float runAnimationFadeInTime = 0;
	public float runAnimationSpeed = 1.5f;

	public string iddleAnimation = "";
	public float iddleAnimationFadeInTime = .5f;
	public int iddleAnimationSpeed = 3;
	
	public string jumpAnimation = "";
	public float jumpDelay = .1f;
	public float jumpAnimationDuration = 2f;
	
	public float animationMaxSpeed = 1;
	public float animationMinSpeed = 0.7f;
	
	public Transform inclineBoddy;
	public float boddyInitialInclinationZ = 0.0f;
	public float maxInclination = 30.0f;
	public float inclineAcceleration = 10.0f;
	public float inclineReturnFactor = 0.1f;

	public Transform turningHead;
	public float headInitialAngleY = 0.0f;
	public float headMaxInclination = 15.0f;
	
	public GameObject dust;
	public Transform dustSpawn;
	
	public string wormTag = "worm";
	public string enemyTag = "Enemy";
	
	public GameObject poing;
	public GameObject exclam;
	public GameObject arrow;
		
	public float deathSpeed = 3.0f;
	
	private Vector3 moveDirection = Vector3.zero;
	private bool grounded = false; 
	private Vector3 rotVel = Vector3.zero;
	private float inclineSpeed = 0.0f;
	
	private Quaternion direction = Quaternion.identity;
	
	private bool jump = false;
	private bool released = true;
	/// <summary>
	/// These initializers read jerboaSystem before Start has called UpdateStats, so Start reloads
	/// both values.
	/// </summary>
	private float rotationSpeed = jerboaSystem.turning;
	private float speed = jerboaSystem.speed;
	
	public virtual void Start()
	{
		jerboaSystem.UpdateStats();
		exclam.SetActiveRecursively(false);
		
		rotationSpeed = jerboaSystem.turning;
		speed = jerboaSystem.speed;
		
		// Clips named death, iddleAnimation and jumpAnimation must exist on animatedChar's
		// Animation.
		animatedChar.animation["death"].speed = deathSpeed;
		
		animatedChar.animation[iddleAnimation].speed = iddleAnimationSpeed;
		animatedChar.animation[jumpAnimation].speed = jumpAnimationDuration;
	}
	
	public virtual void FixedUpdate()
	{
		if (!jerboaSystem.gameOver)
		{				
			if  (grounded) 
			{
				// Forward speed is the larger of Vertical*speed and |Horizontal|*rotationFWSpeed,
				// so it is never negative and turning alone still moves forward; e.g. Vertical -1
				// and Horizontal 0.5 with rotationFWSpeed 20 gives 10.
				moveDirection = new Vector3(0, 0, Mathf.Max(Input.GetAxis("Vertical")*speed, Mathf.Abs(Input.GetAxis("Horizontal")*rotationFWSpeed)));
				rotVel = new Vector3(0, Input.GetAxis("Horizontal") * rotationSpeed, 0);
				
				inclineSpeed -= inclineReturnFactor * inclineSpeed;
				// Lean speed decays by inclineReturnFactor, then grows by the acceleration times
				// the average of Horizontal*Vertical and Horizontal; with Horizontal 1 it adds the
				// full acceleration at Vertical 1, half at Vertical 0 and nothing at Vertical -1.
				inclineSpeed += inclineAcceleration * (Input.GetAxis("Horizontal") * Input.GetAxis("Vertical") + Input.GetAxis("Horizontal"))/2;
			
				// Lean is clamped to ±maxInclination and tilts on local Z against the sign of
				// inclineSpeed, added to the initial tilt.
				inclineBoddy.localEulerAngles = new Vector3(0, 0, boddyInitialInclinationZ) + new Vector3(0, 0, -1) * Mathf.Clamp(inclineSpeed, -maxInclination, maxInclination);
			
				turningHead.localEulerAngles = new Vector3(0, headInitialAngleY, 0) + new Vector3(0, 1, 0) * Mathf.Clamp(inclineSpeed, -headMaxInclination, headMaxInclination);
			
				// Turns the local forward vector into world space so movement follows the facing.
				moveDirection = transform.TransformDirection(moveDirection);
			
				if(Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") > 0 )
				{
					animatedChar.animation.CrossFade(runAnimation, runAnimationFadeInTime);
					// Playback scales with the speed ratio, clamped; moving at 5 with speed 10
					// gives 0.5, which clamps to 0.7, so 1.5*0.7 = 1.05.
					animatedChar.animation[runAnimation].speed = runAnimationSpeed*Mathf.Clamp((moveDirection.magnitude/speed), animationMinSpeed, animationMaxSpeed);
				}
		
				// Exactly zero when there is no turn and Vertical is not positive.
				if(moveDirection.sqrMagnitude == 0)
					animatedChar.animation.CrossFade(iddleAnimation, iddleAnimationFadeInTime);
		
				// Applies a jump queued by an enemy hit after moveDirection has been rebuilt.
				Jump(jump);
			}
		
			// A queued jump lasts one physics step, so it is dropped while airborne.
			jump = false;
			// Gravity is added on every step, grounded or not, so the controller keeps pressing
			// down and CollidedBelow stays set.
			moveDirection.y -= gravity * Time.deltaTime;
		
			// rotVel only changes while grounded, so the last turn keeps going in mid-air.
			transform.Rotate(rotVel);
				
			CharacterController controller = GetComponent<CharacterController>();
			CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
			grounded = (flags & CollisionFlags.CollidedBelow) != 0;
		} else {
			inclineBoddy.localEulerAngles = new Vector3(0, 0, boddyInitialInclinationZ);
			animatedChar.animation.CrossFade("death");
		}
	}
	
	public virtual void CallDust()
	{	
		
		direction = dustSpawn.rotation;
		// Keeps the spawn's pitch and yaw but drops its roll.
		direction.eulerAngles = new Vector3(direction.eulerAngles.x, direction.eulerAngles.y, 0);
		// Dust is placed at world height 0, under the spawn point.
		Instantiate(dust, new Vector3(dustSpawn.position.x, 0, dustSpawn.position.z) , direction);
	}
	
	
	public virtual IEnumerator OnTriggerEnter(Collider hit)
	{	
		if (hit.gameObject.tag == wormTag)
			TakeWorm(hit.gameObject.transform.root.gameObject);
		
		if (hit.gameObject.tag == enemyTag)
		{
			Jump(true);
			// Damage scales with the enemy root's X scale; damageTaken 10 at scale 2 drains 20.
			jerboaSystem.gaugeFill -= jerboaSystem.damageTaken
				* hit.transform.root.localScale.x;
			// Without this flag, the next grounded step would rebuild moveDirection and erase the
			// bounce.
			jump = true;
			
			Instantiate(poing, hit.ClosestPointOnBounds(transform.position) , Quaternion.identity);
		
			exclam.SetActiveRecursively(true);
			yield return new WaitForSeconds(2);
			exclam.SetActiveRecursively(false);
		}
	}
	
	public virtual void Jump(bool jumpping)
	{
		if (jumpping)
		{
			CallDust();
			moveDirection.y = jumpSpeed;
			// Adds a backward push of fallBack along the jerboa's local -Z.
			moveDirection += transform.TransformDirection(-Vector3.forward *fallBack);
			animatedChar.animation.Play(jumpAnimation);
		}
	}
	
	
	public virtual void TakeWorm(GameObject worm)
	{	
		// Plays this object's AudioSource.
		audio.Play();
		jerboaSystem.gaugeFill += jerboaSystem.feedingEfficiency;
		Destroy(worm);
	}
}
