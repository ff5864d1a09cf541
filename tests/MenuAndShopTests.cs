/*
 * Drives the menu, shop and help scenes through GameTest's frame helpers. Exp and levels are
 * seeded in jerboaSystem's statics or in PlayerPrefs before Load, since the scenes read them as
 * they start. Shop buttons get their mouse messages sent to them directly, and the checks read the
 * GUI text, texture names and PlayerPrefs that the buttons update.
 */
using UnityEngine;
using Xunit;

public class MenuAndShopTests : GameTest
{
	static void Press(GameObject button, int times)
	{
		for (int i = 0; i < times; i++)
		{
			button.SendMessage("OnMouseDown");
			button.SendMessage("OnMouseUp");
			Frames(1);
		}
	}

	[Fact]
	public void NewGameWorksOnlyOnceTheMenuHasFadedInThenWipesTheSaveAndLoadsTheHelpScene()
	{
		PlayerPrefs.SetInt("exp", 500);
		PlayerPrefs.SetInt("speed", 3);
		Load("Main Menu");
		// Clicked before the fade-in ends, the button does nothing: exp stays at the 500 the menu
		// loaded from the save.
		Click("New Game");
		Assert.Equal(500, jerboaSystem.pontuation);

		Frames(60);
		Assert.Equal(1, Alpha("New Game"));
		Click("New Game");
		Assert.False(PlayerPrefs.HasKey("exp"));
		Assert.Equal(0, jerboaSystem.pontuation);
		Assert.Equal(0, jerboaSystem.speedLv);
		Assert.True(Camera.main.audio.isPlaying);
		// The scene switch waits for the fade-out: at 95 frames the menu is still up and nearly
		// clear, and by 105 the help scene has loaded.
		Frames(95);
		Assert.Equal("Main Menu", Scene);
		Assert.True(Alpha("New Game") < 0.1f);
		Frames(10);
		Assert.Equal("Help scene", Scene);
	}

	[Fact]
	public void ContinueIsShownOnlyWithASaveAndLoadsTheShop()
	{
		Load("Main Menu");
		Frames(60);
		Assert.False(Drawn("Continue"));

		PlayerPrefs.SetInt("exp", 0);
		Load("Main Menu");
		Frames(60);
		Click("Continue");
		Frames(105);
		Assert.Equal("Shop Menu", Scene);
	}

	// An upgrade costs expCost x 2^level up to the cap, saved at once; "[Maxed]" past the cap.
	[Fact]
	public void AnUpgradeCostsDoubleEachLevelUpToTheCapAndIsSavedAtOnce()
	{
		jerboaSystem.pontuation = 3150;
		Load("Shop Menu");
		GameObject speed = GameObject.Find("speed");
		// 3150 pays 100, 200, 400, 800 and 1600 for levels 1 to 5, 3100 in all, leaving 50; the
		// sixth press meets the cap and buys nothing.
		Press(speed, 6);
		Assert.Equal(50, jerboaSystem.pontuation);
		Assert.Equal(5, jerboaSystem.speedLv);
		Assert.Equal(5, PlayerPrefs.GetInt("speed"));
		Assert.Equal(50, PlayerPrefs.GetInt("exp"));
		speed.SendMessage("OnMouseOver");
		Assert.Equal("Upgrade speed [Maxed]", Get<GUIText>("Description").text);
		Assert.Equal("Maxed!", Get<TextMesh>("speed/ExpCost").text);
		Assert.Equal("speed (maxed)", speed.renderer.material.mainTexture.name);
	}

	[Fact]
	public void APressBuysOnceAndAButtonSaysWhenItCannotBeAfforded()
	{
		jerboaSystem.pontuation = 350;
		Load("Shop Menu");
		GameObject feeding = GameObject.Find("feeding");
		feeding.SendMessage("OnMouseDown");
		Frames(1);
		// A second down with no up between buys nothing, so exp stays at 250 after the first
		// level's 100.
		feeding.SendMessage("OnMouseDown");
		Assert.Equal(250, jerboaSystem.pontuation);

		feeding.SendMessage("OnMouseUp");
		feeding.SendMessage("OnMouseDown");
		feeding.SendMessage("OnMouseUp");
		Frames(1);
		feeding.SendMessage("OnMouseDown");
		feeding.SendMessage("OnMouseOver");
		// Level 2 cost 200, leaving 50, and level 3 costs 100 × 2² = 400, so the button can't
		// afford it; its texture follows a frame later.
		Assert.Equal(50, jerboaSystem.pontuation);
		Assert.Equal(2, jerboaSystem.feedingEfficiencyLv);
		Assert.Equal("Upgrade feeding [Can't afford]", Get<GUIText>("Description").text);
		Frames(1);
		Assert.Equal("feeding (can't afford)", feeding.renderer.material.mainTexture.name);
		Assert.Equal("400", Get<TextMesh>("feeding/ExpCost").text);
	}

	[Fact]
	public void SkinsKeepAFlatPriceWithNoCap()
	{
		jerboaSystem.pontuation = 3000;
		Load("Shop Menu");
		GameObject skins = GameObject.Find("skins");
		// At a flat 500, six presses spend all 3000 and reach level 6, past the cap of 5 that
		// stops speed.
		Press(skins, 6);
		Assert.Equal(0, jerboaSystem.pontuation);
		Assert.Equal(6, PlayerPrefs.GetInt("skins"));
	}

	[Fact]
	public void TheGUITextureButtonBuysLikewise()
	{
		jerboaSystem.pontuation = 300;
		Load("Shop Menu");
		GameObject range = GameObject.Find("range");
		range.SendMessage("OnMouseDown");
		Frames(1);
		range.SendMessage("OnMouseDown");
		Frames(1);
		Assert.Equal(0, jerboaSystem.pontuation);
		Assert.Equal(2, PlayerPrefs.GetInt("range"));
		Assert.Equal("range (can't afford)", range.GetComponent<GUITexture>().texture.name);
		Assert.Equal("2", Get<GUIText>("range/Value Text").text);
	}

	// Exp shown, the skin button once a skin is bought, Ok! through the camera's level loader.
	[Fact]
	public void TheHudShowsExpAndOkLoadsItsSceneThreeSecondsLaterWhileTheScreenFades()
	{
		jerboaSystem.pontuation = 42;
		Load("Help scene");
		Assert.Equal("42", Get<GUIText>("HUD").text);
		Assert.Null(GameObject.Find("Skin Button"));
		Assert.False(Drawn("Help"));

		Click("Ok!");
		// At 0.02 s a frame, three seconds is 150 frames: still the help scene under a nearly
		// opaque fade at 140, and the shop by 155.
		Frames(140);
		Assert.Equal("Help scene", Scene);
		Assert.True(Alpha("") > 0.9f);
		Frames(15);
		Assert.Equal("Shop Menu", Scene);

		jerboaSystem.skinsLv = 1;
		Frames(1);
		Assert.NotNull(GameObject.Find("Skin Button"));
		Assert.True(Drawn("Help"));
		GameObject.Find("Play").SendMessage("LoadLevel");
		Frames(1);
		Assert.Equal("Jerboa Main scene", Scene);
	}
}
