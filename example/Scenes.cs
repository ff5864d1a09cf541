/*
 * Registers four scene builders with Engine. Engine.Load runs a builder after the old scene's
 * objects are cleared. A builder only creates GameObjects and fills the public fields of the
 * game's components. The components' Start and Update run from the next Engine.Frame on. Small
 * helpers (Make, Prefab, Trigger, Worm, Model, MainCamera) give each object its place, and the
 * shop, run and Program's show command share the keys list.
 */
using UnityEngine;

// The host's part that Unity's editor plays: the game's four scenes in build order, each built from
// the real scripts with their inspector values. Art is a blank placeholder with a name.
public static class Scenes
{
	/// <summary>
	/// The order sets each shop button's x position (i * 4 - 18, so -18 for feeding up to 18 for
	/// skins) and the order of the levels printed by show.
	/// </summary>
	public static readonly string[] keys = { "feeding", "duration", "resistance", "damage", "turning", "speed", "bonus", "range", "tailsize", "skins" };

	public static void Register()
	{
		// The order of registration gives the level indices: Main Menu 0, Help scene 1, Shop Menu
		// 2, Jerboa Main scene 3. Application.LoadLevel(int) depends on these.
		Engine.AddLevel("Main Menu", MainMenuScene);
		// The help scene is the HUD without the help flag, and its Ok! button leads to the shop.
		Engine.AddLevel("Help scene", () => Hud(false, "Shop Menu"));
		Engine.AddLevel("Shop Menu", ShopScene);
		Engine.AddLevel("Jerboa Main scene", RunScene);
	}

	/// <summary>
	/// The constructor already puts the object in the scene. The parent is set before
	/// localPosition, so x, y and z are taken relative to the parent: a Dust Spawn at (0, 0.2,
	/// -0.5) under the menu jerboa at (0, 0, 3) ends up at world (0, 0.2, 2.5).
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// A prefab: kept out of play, copied by Instantiate.
	static GameObject Prefab(string name)
	{
		GameObject prefab = Make(name);
		// Inactive objects are skipped by the frame loop and by GameObject.Find, so the prefab
		// itself never runs; Instantiate activates each copy.
		prefab.SetActiveRecursively(false);
		return prefab;
	}

	static GameObject MainCamera(Transform parent = null)
	{
		// With a parent, (0, 5, -10) is an offset from it: above and behind whatever the parent
		// follows.
		GameObject camera = Make("Main Camera", parent, 0, 5, -10);
		// Camera.main only looks at active objects with this tag and an enabled Camera.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<ScreenFader>();
		return camera;
	}

	// The animated model: a clip a name, as the model's import gives them.
	static GameObject Model(Transform parent, params string[] clips)
	{
		GameObject model = Make("Model", parent);
		Animation animation = model.AddComponent<Animation>();
		foreach (string clip in clips)
			animation.AddClip(new AnimationClip(), clip);
		model.AddComponent<SkinnedMeshRenderer>().material = new Material { name = "Fur" };
		return model;
	}

	static void MainMenuScene()
	{
		MainCamera();
		GameObject menu = Make("Menu");
		menu.AddComponent<MainMenu>().skin = new GUISkin { name = "Menu Skin" };
		menu.AddComponent<SkillLoader>();

		GameObject jerboa = Make("Menu Jerboa", null, 0, 0, 3);
		RunAnimationPlayer player = jerboa.AddComponent<RunAnimationPlayer>();
		player.animatedChar = Model(jerboa.transform, "run");
		player.runAnimation = "run";
		player.dust = Prefab("Dust");
		player.dustSpawn = Make("Dust Spawn", jerboa.transform, 0, 0.2f, -0.5f).transform;
	}

	// The help scene, and the HUD of the shop: exp, the skin button and the Ok!/Menu/Help buttons.
	static void Hud(bool help, string okButtonLevel)
	{
		// MainCamera returns the camera's object, so the timer goes on the camera.
		MainCamera().AddComponent<LevelLoadTimer>();
		GameObject hud = Make("HUD");
		GameHud gameHud = hud.AddComponent<GameHud>();
		// The exp text is a GUIText on the HUD object itself.
		gameHud.expText = hud.AddComponent<GUIText>();
		gameHud.skin = new GUISkin { name = "HUD Skin" };
		gameHud.help = help;
		gameHud.okButtonLevel = okButtonLevel;
		gameHud.skinButton = Make("Skin Button");
	}

	static void ShopScene()
	{
		// The shop's HUD shows help, and its Ok! button starts the run.
		Hud(true, "Jerboa Main scene");
		Make("Saver").AddComponent<SkillSaver>();
		GUIText description = Make("Description").AddComponent<GUIText>();
		description.text = "Move mouse over the icons for description.";
		Make("Play").AddComponent<LevelLoader>().levelName = "Jerboa Main scene";
		for (int i = 0; i < keys.Length; i++)
		{
			GameObject button = Make(keys[i], null, i * 4 - 18, 0, 0);
			button.AddComponent<AudioSource>();
			GameObject level = Make("Value Text", button.transform, 0, 1, 0), cost = Make("ExpCost", button.transform, 0, -1, 0);
			// Three textures per button, told apart only by name: the key, "(can't afford)" and
			// "(maxed)".
			Texture normal = new Texture { name = keys[i] }, inactive = new Texture { name = keys[i] + " (can't afford)" }, maxed = new Texture { name = keys[i] + " (maxed)" };
			// Only range uses the GUITexture button, with GUIText labels in place of TextMesh;
			// continue skips the 3D setup that the other keys get.
			if (keys[i] == "range")
			{
				// The one GUITexture variant of the button.
				button.AddComponent<GUITexture>();
				level.AddComponent<GUIText>();
				cost.AddComponent<GUIText>();
				GUITextureButton textureButton = button.AddComponent<GUITextureButton>();
				(textureButton.normalTexture, textureButton.inactiveTexture, textureButton.maxedTexture) = (normal, inactive, maxed);
				(textureButton.expCost, textureButton.data, textureButton.descriptionText, textureButton.description) = (100, keys[i], "Eating range", description);
				continue;
			}
			button.transform.localScale = Vector3.one * 3;
			button.AddComponent<Renderer>().material = new Material { name = keys[i] };
			level.AddComponent<TextMesh>();
			cost.AddComponent<TextMesh>();
			UpgradeButton upgrade = button.AddComponent<UpgradeButton>();
			(upgrade.normalTexture, upgrade.inactiveTexture, upgrade.maxedTexture) = (normal, inactive, maxed);
			(upgrade.expCost, upgrade.data, upgrade.descriptionText, upgrade.description) = (keys[i] == "skins" ? 500 : 100, keys[i], "Upgrade " + keys[i], description);
			upgrade.skins = keys[i] == "skins";
		}
	}

	static void RunScene()
	{
		GameObject gui = Make("GUI");
		gui.AddComponent<ScreenFader>();
		LevelController level = gui.AddComponent<LevelController>();
		level.text = gui.AddComponent<GUIText>();
		level.gauge = Make("Gauge", gui.transform).transform;
		level.bgm = Make("Music", gui.transform).AddComponent<AudioSource>();
		// The music starts while the scene is built, so it is already playing before the first
		// frame.
		level.bgm.Play();
		level.defeat = Make("Defeat", gui.transform).AddComponent<AudioSource>();
		(level.shop, level.menu, level.retry, level.guiSkin) = (new Texture2D { name = "Shop" }, new Texture2D { name = "Menu" }, new Texture2D { name = "Retry" }, new GUISkin { name = "End Skin" });

		GameObject dust = Prefab("Dust"), poing = Prefab("Poing"), arrow = Prefab("Arrow");
		GameObject root = Make("Jerboa and Tail");
		GameObject jerboa = Make("Jerboa", root.transform);
		// The Player tag marks the jerboa among the scene's objects.
		jerboa.tag = "Player";
		jerboa.AddComponent<AudioSource>();
		JerboaController controller = jerboa.AddComponent<JerboaController>();
		GameObject model = Model(jerboa.transform, "run", "idle", "jump", "death");
		(controller.animatedChar, controller.runAnimation, controller.iddleAnimation, controller.jumpAnimation) = (model, "run", "idle", "jump");
		controller.inclineBoddy = model.transform;
		controller.turningHead = Make("Head", model.transform, 0, 0.5f, 0.5f).transform;
		controller.dustSpawn = Make("Dust Spawn", jerboa.transform, 0, 0.2f, -0.5f).transform;
		(controller.dust, controller.poing, controller.arrow) = (dust, poing, arrow);
		controller.exclam = Make("Exclamation", jerboa.transform, 0, 2, 0);
		controller.exclam.AddComponent<TextMesh>().text = "!";
		controller.exclam.AddComponent<BillboardToCamera>();

		// The tail: segments jointed one to the next, the first to the jerboa, whose centre of mass
		// sits low and back.
		Rigidbody target = jerboa.AddComponent<Rigidbody>();
		jerboa.AddComponent<CenterOfMassShifter>().center_Of_Mass = Make("Center Of Mass", jerboa.transform, 0, 0.2f, -0.3f).transform;
		// Each pass joints a segment to the body in target and then makes that segment the next
		// target. Tail 1 at z -0.5 is jointed to the jerboa, Tail 2 at -1.0 to Tail 1, and Tail 3
		// at -1.5 to Tail 2.
		for (int i = 1; i <= 3; i++)
		{
			GameObject segment = Make("Tail " + i, root.transform, 0, 0.3f, -0.5f * i);
			segment.AddComponent<Rigidbody>();
			TailSegment tail = segment.AddComponent<TailSegment>();
			(tail.joint, tail.target) = (segment.AddComponent<ConfigurableJoint>(), target);
			// This must come after the joint is wired, or a segment would target itself.
			target = segment.GetComponent<Rigidbody>();
		}

		GameObject rig = Make("Camera Rig");
		FollowTransform follow = rig.AddComponent<FollowTransform>();
		(follow.targetTransform, follow.faceForward) = (jerboa.transform, true);
		// The camera sits at (0, 5, -10) from a rig that follows the jerboa facing forward, so it
		// stays behind and above.
		MainCamera(rig.transform).AddComponent<MouseLock>();

		// On the jerboa's path (it starts at the origin facing +z): a rock and a bush that turn
		// see-through, worms, a zone that switches to the top camera, and an enemy.
		GameObject rock = Trigger("Rock", 0, 0, 4, Vector3.one);
		MaterialSwapTrigger swap = rock.AddComponent<MaterialSwapTrigger>();
		// One material instance is both on the renderer and kept as origMat, so the swap can put
		// that same one back.
		swap.origMat = rock.AddComponent<Renderer>().material = new Material { name = "Rock" };
		swap.transMat = new Material { name = "Rock (see-through)" };
		GameObject bush = Trigger("Bush", 0, 0, 11, Vector3.one);
		ClothMaterialSwapper cloth = bush.AddComponent<ClothMaterialSwapper>();
		cloth.origMat = bush.AddComponent<SkinnedMeshRenderer>().material = new Material { name = "Bush" };
		cloth.transMat = new Material { name = "Bush (see-through)" };
		// Worm 1 at (0, 0, 8) lies on the path; Worm 2 at (6, 0, 30) lies off to the side.
		GameObject worm = Worm("Worm 1", 0, 8, arrow);
		Worm("Worm 2", 6, 30, arrow);
		// The marker at (3, 0, 8) is aimed at Worm 1, just beside it.
		Make("Marker", null, 3, 0, 8).AddComponent<LookAtTarget>().Target(worm.transform);
		GameObject top = Make("Top Camera", null, 0, 30, 14);
		// The top camera starts disabled and untagged, so Camera.main keeps returning the rig's
		// camera until the zone switches.
		top.AddComponent<Camera>().enabled = false;
		// A size of (6, 4, 2) at z 14 gives a box spanning x -3 to 3, y -2 to 2 and z 13 to 15,
		// across the whole path.
		Trigger("Zone", 0, 0, 14, new Vector3(6, 4, 2)).AddComponent<CameraTriggerZone>().cam = top.GetComponent<Camera>();
		GameObject enemy = Trigger("Enemy", 0, 1, 20, Vector3.one);
		enemy.tag = "Enemy";
		// The Collider's extents use lossyScale, so scaling by 2 doubles the box: it spans y 0 to
		// 2 and z 19 to 21.
		enemy.transform.localScale = Vector3.one * 2;

		// A first-person walker off the path.
		Make("Walker", null, -20, 3, 0).AddComponent<FPSWalker>();
	}

	static GameObject Worm(string name, float x, float z, GameObject arrow)
	{
		// At y 0 the box spans y -0.5 to 0.5, so a jerboa on the ground passes through it.
		GameObject worm = Trigger(name, x, 0, z, Vector3.one);
		worm.tag = "worm";
		worm.AddComponent<ArrowFollower>().arrow = arrow;
		return worm;
	}

	static GameObject Trigger(string name, float x, float y, float z, Vector3 size)
	{
		GameObject go = Make(name, null, x, y, z);
		// isTrigger makes CharacterController.Move send OnTriggerEnter and OnTriggerExit when the
		// jerboa crosses the box.
		Collider collider = go.AddComponent<Collider>();
		(collider.isTrigger, collider.size) = (true, size);
		return go;
	}
}
