/*
 * Moves a CharacterController from the vertical and horizontal axes, turning by rotation and
 * leaning a body and head transform with the turn. Speed and turn rate come from jerboaSystem's
 * static stats, which Start reads again after UpdateStats. Each physics step builds the move while
 * grounded, applies gravity, moves the controller and stores whether it landed; after
 * jerboaSystem.gameOver is set, only the death pose plays. Trigger contacts with worm-tagged
 * objects refill the shared gauge, and enemy-tagged ones drain it and knock the character back.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerController : MonoBehaviour
{
	public float jumpSpeed = 30f;
	public float fallBack = 16f;
	public bool mute;
	public float rotationFWSpeed;
	
	public float gravity = 50f;
	
	public GameObject animatedChar;
	
	public string runAnimation = "";
	public float runAnimationFadeInTime;
	public float runAnimationSpeed = 1.5f;
	
	public string iddleAnimation = "";
	public float iddleAnimationFadeInTime = 0.5f;
	public int iddleAnimationSpeed = 3;
	
	public string jumpAnimation = "";
	public float jumpDelay = 0.1f;
	public float jumpAnimationDuration = 2f;
	
	public float animationMaxSpeed = 1f;
	public float animationMinSpeed = 0.7f;
	
	public Transform inclineBoddy;
	public float boddyInitialInclinationZ;
	public float maxInclination = 30f;
	public float inclineAcceleration = 10f;
	public float inclineReturnFactor = 0.1f;
	
	public Transform turningHead;
	public float headInitialAngleY;
	public float headMaxInclination = 15f;
	
	public GameObject dust;
	public Transform dustSpawn;
	
	public string wormTag = "worm";
	public string enemyTag = "Enemy";
	
	public GameObject poing;
	public GameObject exclam;
	
	public float deathSpeed = 3f;
	
	private Vector3 moveDirection = Vector3.zero;
	private bool grounded;
	private Vector3 rotVel = Vector3.zero;
	private float inclineSpeed;
	private Quaternion direction = Quaternion.identity;
	private bool jump;
	private bool released = true;
	
	public GameObject arrow;
	
	private float rotationSpeed = jerboaSystem.turning;
	private float speed = jerboaSystem.speed;
	public virtual void Start()
	{
		jerboaSystem.UpdateStats();
		exclam.SetActiveRecursively(false);
		rotationSpeed = jerboaSystem.turning;
		speed = jerboaSystem.speed;
		animatedChar.animation["death"].speed = deathSpeed;
		animatedChar.animation[iddleAnimation].speed = iddleAnimationSpeed;
		animatedChar.animation[jumpAnimation].speed = jumpAnimationDuration;
	}
	
	public virtual void FixedUpdate()
	{
		if (!jerboaSystem.gameOver)
		{
			if (grounded)
			{
				// Forward speed is the larger of throttle and turn drift, so steering alone still
				// moves forward and reverse input never does: Vertical -1 with Horizontal 0 gives
				// Max(-speed, 0) = 0.
				moveDirection = new Vector3(0, 0, Mathf.Max(Input.GetAxis("Vertical")*speed, Mathf.Abs(Input.GetAxis("Horizontal")*rotationFWSpeed)));
				
				rotVel = new Vector3(0, Input.GetAxis("Horizontal")*rotationSpeed, 0);
				
				// The lean decays by inclineReturnFactor and is pushed by the mean of
				// Horizontal×Vertical and Horizontal: turning at full throttle gives (1+1)/2 = 1,
				// while turning and reversing gives (-1+1)/2 = 0.
				inclineSpeed -= inclineReturnFactor*inclineSpeed;
				inclineSpeed += inclineAcceleration*((Input.GetAxis("Horizontal")*Input.GetAxis("Vertical") + Input.GetAxis("Horizontal"))/2);
				inclineBoddy.localEulerAngles = Vector3.forward * boddyInitialInclinationZ + Vector3.forward * -1 * Mathf.Clamp(inclineSpeed, -maxInclination, maxInclination);
				
				turningHead.localEulerAngles = Vector3.up * headInitialAngleY + Vector3.up * Mathf.Clamp(inclineSpeed, -headMaxInclination,headMaxInclination);
				
				moveDirection = transform.TransformDirection(moveDirection);
			
				
				if ((Input.GetAxis("Horizontal") != 0) || (Input.GetAxis("Vertical") > 0))
				{
					animatedChar.animation.CrossFade(runAnimation, runAnimationFadeInTime);
					animatedChar.animation[runAnimation].speed = runAnimationSpeed*Mathf.Clamp(moveDirection.magnitude/speed,animationMinSpeed,animationMaxSpeed);
				}
				
				if (moveDirection.sqrMagnitude == 0)
					animatedChar.animation.CrossFade(iddleAnimation, iddleAnimationFadeInTime);
				
				Jump(jump);
			}
			
			// A jump request from an enemy hit lasts one step: it launches again if the character
			// is grounded then, otherwise it is dropped here.
			jump = false;
			
			moveDirection.y -= gravity*Time.deltaTime;
		
			transform.Rotate(rotVel);
			
			CharacterController  controller  = (CharacterController)GetComponent(typeof(CharacterController));
			CollisionFlags  flags  = controller.Move(moveDirection*Time.deltaTime);
			// grounded comes from this Move, so it gates input on the next step.
			grounded = (flags & CollisionFlags.CollidedBelow) != 0;
			
		}else 
		{
			inclineBoddy.localEulerAngles = Vector3.forward * boddyInitialInclinationZ;
			animatedChar.animation.CrossFade("death");
		}
	}
	
	public virtual void CallDust()
	{
		direction = dustSpawn.rotation;
		// Dust keeps the spawn point's pitch and yaw but not its roll, and sits at height 0.
		direction.eulerAngles = new Vector3(direction.eulerAngles.x,direction.eulerAngles.y,0);
		
		Instantiate(dust, new Vector3(dustSpawn.position.x,0,dustSpawn.position.z), direction);
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.tag == wormTag)
		{
			TakeWorm(hit.gameObject.transform.root.gameObject);
		}
		if (hit.gameObject.tag == enemyTag)
		{
			Jump(true);
			// Damage scales with the enemy root's x scale: damageTaken 35 at scale 2 removes 70.
			jerboaSystem.gaugeFill -= jerboaSystem.damageTaken*hit.transform.root.localScale.x;
			jump = true;
			Instantiate(poing, hit.ClosestPointOnBounds(transform.position), Quaternion.identity);
			exclam.SetActiveRecursively(true);
			// Running as a coroutine lets the marker hide 2 seconds after the hit.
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
			// Knockback sets upward speed and pushes fallBack units opposite the facing direction.
			moveDirection += transform.TransformDirection(-Vector3.forward*fallBack);
			
			animatedChar.animation.Play(jumpAnimation);
		}
	}
	
	public virtual void TakeWorm(GameObject worm)
	{
		gameObject.audio.Play();
		jerboaSystem.gaugeFill += jerboaSystem.feedingEfficiency;
		
		Destroy(worm);
	}
}
