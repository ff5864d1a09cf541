/*
 * Plays the main and menu scenes frame by frame with axes held in Input.held, where one frame
 * moves the jerboa by its speed times 0.02 s. The checks read the transforms, animations, gauge
 * and exp that the game scripts update each frame.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	static Transform Jerboa => GameObject.Find("/Jerboa and Tail/Jerboa").transform;

	static void RunTo(float z)
	{
		Input.held["Vertical"] = 1;
		while (Jerboa.position.z < z)
			Frames(1);
	}

	// Speed and turning come from the levels bought before the run.
	[Fact]
	public void TheJerboaRunsAndTurnsAtTheSpeedsOfItsUpgradesAndLeans()
	{
		// Speed level 2 gives 31.2, so one frame moves 0.624; turning level 1 gives 5.1 degrees,
		// applied whole in that one frame.
		jerboaSystem.speedLv = 2;
		jerboaSystem.turningLv = 1;
		Load("Jerboa Main scene");
		Input.held["Vertical"] = 1;
		Input.held["Horizontal"] = 1;
		Frames(1);
		Assert.Equal(31.2f * 0.02f, Jerboa.position.magnitude, 3);
		Assert.Equal(5.1f, Jerboa.localEulerAngles.y, 3);
		Transform model = Jerboa.Find("Model");
		Assert.Equal(350, model.localEulerAngles.z, 2);
		Assert.Equal(10, model.Find("Head").localEulerAngles.y, 2);
		Assert.True(model.GetComponent<Animation>().IsPlaying("run"));
		Assert.Equal(1.5f, model.GetComponent<Animation>()["run"].speed, 3);

		Input.held.Clear();
		Frames(1);
		Assert.True(model.GetComponent<Animation>().IsPlaying("idle"));
	}

	// A worm is eaten; the enemy (scale 2) costs damageTaken x 2 and knocks the jerboa up.
	[Fact]
	public void AWormIsEatenAndAnEnemyHitCostsDamageScaledByItsSize()
	{
		Load("Jerboa Main scene");
		jerboaSystem.gaugeFill = 90;
		float before = 0;
		// The loop records the gauge before each frame, so once the worm is gone, before holds the
		// value from just before the frame that ate it: that frame drains 0.05 and adds 5.
		for (Input.held["Vertical"] = 1; GameObject.Find("Worm 1") != null; Frames(1))
			before = jerboaSystem.gaugeFill;
		Assert.Equal(before - 0.05f + 5, jerboaSystem.gaugeFill, 3);
		Assert.True(Jerboa.GetComponent<AudioSource>().isPlaying);

		GameObject exclamation = Jerboa.Find("Exclamation").gameObject;
		for (; !exclamation.active; Frames(1))
			before = jerboaSystem.gaugeFill;
		// Level-0 damageTaken is 35, doubled by the enemy's scale of 2.
		Assert.Equal(before - 0.05f - 35 * 2, jerboaSystem.gaugeFill, 3);
		Assert.NotNull(GameObject.Find("Poing(Clone)"));
		Assert.NotNull(GameObject.Find("Dust(Clone)"));
		Frames(5);
		Assert.True(Jerboa.position.y > 0.5f);
		Assert.True(Jerboa.Find("Model").GetComponent<Animation>().IsPlaying("jump"));
		// The exclamation stays up for between 95 and 105 frames after the hit.
		Frames(90);
		Assert.True(exclamation.active);
		Frames(10);
		Assert.False(exclamation.active);
	}

	[Fact]
	public void EachStepEarnsExpFromTheTimeBonusAndDrainsTheGaugeWithinZeroAndAHundred()
	{
		jerboaSystem.timeBonusLv = 1;
		Load("Jerboa Main scene");
		// Load's frame plus these 9 make 10. Time bonus level 1 gives 300, and 300 × 0.02 = 6 exp
		// a frame makes 60, while a drain of 0.05 a frame takes the gauge from 100 to 99.5.
		Frames(9);
		Assert.Equal(60, jerboaSystem.pontuation);
		Assert.Equal("Exp.60", Get<GUIText>("GUI").text);
		Assert.Equal(99.5f, jerboaSystem.gaugeFill, 3);
		jerboaSystem.gaugeFill = 50;
		Frames(1);
		// The frame drains 50 to 49.95, so the gauge's base width is 0.4995, and a sine term adds
		// up to 5% of it.
		Assert.Equal(0.4995f + Mathf.Sin(33.275f * Mathf.Deg2Rad) * 0.05f * 0.4995f, Get<Transform>("GUI/Gauge").localScale.x, 3);

		jerboaSystem.gaugeFill = 120;
		Frames(1);
		Assert.Equal(100, jerboaSystem.gaugeFill);
		// 0.01 minus the 0.05 drain would go below zero; it clamps to 0 and ends the run.
		jerboaSystem.gaugeFill = 0.01f;
		Frames(1);
		Assert.Equal(0, jerboaSystem.gaugeFill);
		Assert.True(jerboaSystem.gameOver);
	}

	// The music swaps once, the camera zooms and fades, the end panel fades in; Retry.
	[Fact]
	public void AtZeroTheRunEndsOnceAndTheEndPanelFadesInAndRetries()
	{
		Load("Jerboa Main scene");
		jerboaSystem.gaugeFill = 0.01f;
		Frames(1);
		Click("Retry");
		Assert.False(Get<AudioSource>("GUI/Music").isPlaying);
		AudioSource defeat = Get<AudioSource>("GUI/Defeat");
		Assert.True(defeat.isPlaying);
		// Stopped by hand, the defeat sound is still silent 160 frames later, so the run's end
		// starts it only once.
		defeat.Stop();
		Frames(160);
		Assert.Equal("Jerboa Main scene", Scene);
		Assert.False(defeat.isPlaying);
		Assert.Equal(20, Camera.main.fieldOfView);
		Assert.Equal(1, Alpha("Retry"));
		Assert.Equal(1, Alpha(""));
		Assert.True(Jerboa.Find("Model").GetComponent<Animation>().IsPlaying("death"));

		// With the panel shown, Retry restarts the run: within 155 frames gameOver is false again.
		Click("Retry");
		Frames(155);
		Assert.False(jerboaSystem.gameOver);
	}

	[Fact]
	public void TheTailIsScaledByItsLevelAndJointedToItsTargets()
	{
		jerboaSystem.tailSizeLv = 2;
		Load("Jerboa Main scene");
		Transform tail = GameObject.Find("/Jerboa and Tail/Tail 2").transform;
		// Tail size level 2 gives a scale of 1.3, and the segment sits the same 1.3 behind on z.
		Assert.Equal(1.3f, tail.localScale.x, 3);
		Assert.Equal(-1.3f, tail.localPosition.z, 3);
		Assert.Equal(0.1f, tail.rigidbody.mass, 3);
		ConfigurableJoint joint = tail.GetComponent<ConfigurableJoint>();
		Assert.Same(GameObject.Find("/Jerboa and Tail/Tail 1").GetComponent<Rigidbody>(), joint.connectedBody);
		Assert.Equal(1, joint.anchor.z);
		Assert.Equal(-0.3f, Jerboa.rigidbody.centerOfMass.z, 3);
	}

	// The camera follows, the arrow and the marker turn to their worms, the zone switches the
	// top camera and the obstacles are see-through while the jerboa is in them.
	[Fact]
	public void TheCameraAndMarkersFollowAndTheTriggersSwitchWhileEntered()
	{
		Load("Jerboa Main scene");
		Assert.True(Screen.lockCursor);
		Transform marker = GameObject.Find("Marker").transform;
		Frames(1);
		Assert.Equal(-1, marker.forward.x, 3);
		RunTo(4);
		Assert.Equal(Jerboa.position.z, GameObject.Find("Camera Rig").transform.position.z, 3);
		// The rock is see-through while the jerboa is inside its trigger and back to normal by z
		// 9.
		Assert.Equal("Rock (see-through)", GameObject.Find("Rock").renderer.material.name);
		Transform arrow = GameObject.Find("Worm 2/Arrow(Clone)").transform;
		Assert.Equal(Jerboa.position.z, arrow.position.z, 3);
		Vector3 toWorm = new Vector3(6, 0, 30) - arrow.position;
		// The arrow rides at the jerboa's z and points toward (6, 0, 30), so its forward x equals
		// that direction's normalized x.
		Assert.Equal(toWorm.x / toWorm.magnitude, arrow.forward.x, 3);

		RunTo(9);
		Assert.Equal("Rock", GameObject.Find("Rock").renderer.material.name);
		Assert.True(marker == null);
		RunTo(11);
		Assert.Equal("Bush (see-through)", GameObject.Find("Bush").GetComponent<SkinnedMeshRenderer>().material.name);
		RunTo(14);
		// The top camera is on at z 14 and off again by z 16, where the bush is back to normal
		// too.
		Assert.True(Get<Camera>("Top Camera").enabled);
		RunTo(16);
		Assert.False(Get<Camera>("Top Camera").enabled);
		Assert.Equal("Bush", GameObject.Find("Bush").GetComponent<SkinnedMeshRenderer>().material.name);

		Transform exclamation = Jerboa.Find("Exclamation");
		exclamation.gameObject.SetActiveRecursively(true);
		Input.held.Clear();
		Frames(2);
		Vector3 toCamera = Camera.main.transform.position - exclamation.position;
		Assert.Equal(toCamera.y / toCamera.magnitude, exclamation.forward.y, 3);
	}

	[Fact]
	public void TheMenuJerboaRunsAtItsSpeedAndRaisesDustOnItsAnimationEvent()
	{
		Load("Main Menu");
		Animation animation = Get<Animation>("Menu Jerboa/Model");
		Assert.True(animation.IsPlaying("run"));
		Assert.Equal(1.5f, animation["run"].speed);
		GameObject.Find("Menu Jerboa").SendMessage("CallDust");
		Assert.Equal(new Vector3(0, 0, 2.5f).ToString(), GameObject.Find("Dust(Clone)").transform.position.ToString());
	}

	[Fact]
	public void TheWalkerFallsWalksWithTheAxesAndJumpsWhenGrounded()
	{
		Load("Jerboa Main scene");
		Transform walker = GameObject.Find("Walker").transform;
		Frames(40);
		Assert.Equal(0, walker.position.y);
		Input.held["Vertical"] = 1;
		Input.held["Jump"] = 1;
		Frames(2);
		Assert.True(walker.position.y > 0);
		// Two frames at 6 units per second and 0.02 s each move the walker 0.24 on z.
		Assert.Equal(2 * 6 * 0.02f, walker.position.z, 3);
	}
}
