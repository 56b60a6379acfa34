/*
 * Drives the main menu, first-person movement, stamina, mouse look, pause and death screens and
 * the objective list by loading a level through Play, running a counted number of steps with the
 * inputs named in the Run string, and then checking positions, component fields and what was drawn
 * or heard. Each test starts from a fresh Play.Level load. FPSMouseLook's sensitivities are
 * static, so they carry over between tests; tests that depend on them or change them set them back
 * to 200.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void MainMenuStartsShowsCreditsAndExits()
	{
		Play.Level("mainmenu");
		// Credits is drawn only after one more step runs, so each click is followed by an empty
		// run before the check.
		Play.Run("1 click=Credits");
		Play.Run("1");
		Assert.True(Play.Drawn("Sound: Taylor Finch"));
		Play.Run("1 click=Back");
		Play.Run("1");
		Assert.False(Play.Drawn("Sound: Taylor Finch"));
		// Audio is paused on purpose here so the next assertion can show that Start itself
		// unpauses it.
		AudioListener.pause = true;
		Play.Run("1 click=Start");
		Assert.Equal("This One2", Application.loadedLevelName);
		Assert.False(AudioListener.pause);
		Play.Level("mainmenu");
		// Exit does not load another level; the text Run returns starts with the current level
		// name followed by a quit marker.
		Assert.StartsWith("mainmenu (quit)", Play.Run("1 click=Exit"));
	}

	[Fact]
	public void PlayerWalksSprintsJumpsWithFootstepsBySurface()
	{
		Play.Level("This One2");
		FPSInputControllerB controller = Play.Get<FPSInputControllerB>("PlayerBn");
		// Walking gives noise level 1, and sprinting gives level 2.
		Play.Run("60 w");
		Assert.Equal(6, Play.At("PlayerBn").z, 1);
		Assert.Equal(1, controller.playerNoise);
		Assert.True(Play.Heard("step"));
		Play.Run("60 w left_shift");
		// The z of 15 is cumulative: the 60 sprint steps add 9 to the 6 already walked, 1.5 times
		// the walking distance.
		Assert.Equal(15, Play.At("PlayerBn").z, 1);
		Assert.Equal(2, controller.playerNoise);
		// One unit of stamina is used per 60 sprint steps, from a full 10 down to 9.
		Assert.Equal(9, controller.stamina, 1);
		Assert.True(Play.Heard("run"));
		Play.Run("10 space");
		Assert.True(Play.At("PlayerBn").y > 1.5f);
		Play.Run("60");
		// After landing, the player stands back at exactly y = 1, three decimals.
		Assert.Equal(1, Play.At("PlayerBn").y, 3);
		// The spot at z = 209 is gravel, so the footstep clip changes to gravelstep.
		Play.Put("PlayerBn", 0, 209);
		Play.Run("40 w");
		Assert.True(Play.Heard("gravelstep"));
	}

	[Fact]
	public void StaminaStaysWithinZeroAndTenAndBreathingGrowsLouder()
	{
		Play.Level("This One2");
		FPSInputControllerB controller = Play.Get<FPSInputControllerB>("PlayerBn");
		Play.Run("300 left_shift");
		Assert.True(Play.Heard("breathing"));
		// At the rate shown in the walk test, 300 sprint steps leave stamina at 5, and the
		// expected breathing volume is written as 1 - 5/8, that is 0.375.
		Assert.Equal(1 - 5 / 8f, controller.audioBreathing.volume, 1);
		Play.Run("360 left_shift");
		// 660 sprint steps in all would drain 11 at that rate, so this narrow range shows that
		// stamina stops at zero, within a small step below it.
		Assert.InRange(controller.stamina, -0.05f, 0);
		// Once stamina is gone, noise drops back to the walking level even with shift still held.
		Assert.Equal(1, controller.playerNoise);
		Assert.True(controller.audioBreathing.volume >= 1);
		Play.Run("720");
		// Recovery stops at exactly 10, and breathing stops once stamina is full.
		Assert.Equal(10, controller.stamina);
		Assert.False(controller.audioBreathing.isPlaying);
	}

	[Fact]
	public void MouseTurnsThePlayerAndPitchesTheCameraWithinFifty()
	{
		// These are set before the level loads so that every mouse-look component starts with the
		// same known speed.
		FPSMouseLook.sensitivityX = FPSMouseLook.sensitivityY = 200;
		Play.Level("This One2");
		Play.Run("9 mx=3");
		// Turning with mx rotates only the player body, here to face +x.
		Assert.Equal(1, Play.Find("PlayerBn").transform.forward.x, 2);
		Play.Run("60 my=-5");
		// Pitch stops at 50 degrees: -sin 50° is about -0.766, however far my keeps pushing.
		Assert.Equal(-Math.Sin(50 * Math.PI / 180), Play.Find("Main Camera").transform.forward.y, 2);
		Assert.True(Screen.lockCursor);
		// A look component on a fresh object with no player turns both axes itself, so its forward
		// has a yaw part, cos 50° ≈ 0.643 in x, and the clamped pitch part in y.
		GameObject head = new GameObject("Head");
		head.AddComponent<FPSMouseLook>();
		Play.Run("9 mx=3 my=-5");
		Assert.Equal(Math.Cos(50 * Math.PI / 180), head.transform.forward.x, 2);
		Assert.Equal(-Math.Sin(50 * Math.PI / 180), head.transform.forward.y, 2);
	}

	[Fact]
	public void ClampAngleWrapsOneTurnThenClamps()
	{
		// 370 loses one full turn and becomes 10; -370 gains one and becomes -10.
		Assert.Equal(10, FPSMouseLook.ClampAngle(370, -360, 360));
		Assert.Equal(-10, FPSMouseLook.ClampAngle(-370, -360, 360));
		// Only one turn is removed: 730 becomes 370, which is then clamped to the maximum 360.
		Assert.Equal(360, FPSMouseLook.ClampAngle(730, -360, 360));
		Assert.Equal(50, FPSMouseLook.ClampAngle(100, -50, 50));
	}

	[Fact]
	public void EscapePausesAndOptionsSetBothSensitivities()
	{
		Play.Level("This One2");
		Play.Run("1 escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Drawn("Paused") && AudioListener.pause);
		Assert.False(Play.Get<PlayerManager>("PlayerBn").enabled);
		Play.Run("1 click=Options");
		// The slider does not go below 10, so a value of 5 reads back as 10.
		Play.Run("1 slider=5");
		Assert.Equal(10, FPSMouseLook.sensitivityX);
		Play.Run("1 slider=80");
		Assert.Equal(80, FPSMouseLook.sensitivityX);
		Assert.Equal(80, FPSMouseLook.sensitivityY);
		Play.Run("1 click=Back");
		Play.Run("1");
		Assert.False(Play.Drawn("Mouse sensitivity"));
		// The statics are put back so later tests see the value they expect.
		FPSMouseLook.sensitivityX = FPSMouseLook.sensitivityY = 200;
	}

	[Fact]
	public void PauseMenuContinueResumesAndExitGoesToTheMenu()
	{
		Play.Level("This One2");
		Play.Run("1 escape");
		Play.Run("1 click=Continue");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(Play.Get<PlayerManager>("PlayerBn").enabled);
		Play.Run("1 escape");
		Play.Run("1 click=Exit");
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void TouchingAKillerFacesItThenFreezesOnTheDeathScreen()
	{
		Play.Level("This One2");
		Play.Put("PlayerBn", -19, 0);
		Play.Run("1");
		Assert.Equal(1, Play.Get<FPSInputControllerB>("PlayerBn").death);
		Play.Run("200");
		Vector3 toKiller = (Play.At("Wangel") - Play.At("PlayerBn")).normalized;
		// Crossing toKiller with up gives a horizontal side vector, and crossing that with forward
		// gives y = 1 only when forward points along toKiller's horizontal part. For example,
		// toKiller (0,0,1) gives (-1,0,0), and with forward (0,0,1) the result is (0,1,0).
		Assert.Equal(1, Vector3.Cross(Vector3.Cross(toKiller, Vector3.up), Play.Find("PlayerBn").transform.forward).y, 2);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Drawn("youaredead") && Play.Drawn("Play Again") && Play.Drawn("Exit"));
		Play.Run("1 click=Play_Again");
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DeathCodeNamesTheKiller()
	{
		Play.Level("This One2");
		Play.Put("PlayerBn", 246, 620);
		// The first two steps spawn the clone; the player is then moved onto it, so that contact
		// is what sets the death code.
		Play.Run("2");
		Play.Find("PlayerBn").transform.position = Play.At("Sluggy(Clone)");
		Play.Run("1");
		Assert.Equal(2, Play.Get<FPSInputControllerB>("PlayerBn").death);
		Play.Level("This One2");
		// Two marked corpses and the key are set first, so the death at z = 591 can happen; that
		// one gives code 3.
		Play.Get<markcorpses>("PlayerBn").markednum = 2;
		Play.Get<PlayerManager>("PlayerBn").keyGot = true;
		Play.Put("PlayerBn", 45, 580);
		Play.Run("2");
		Play.Put("PlayerBn", 45, 591);
		Play.Run("1");
		Assert.Equal(3, Play.Get<FPSInputControllerB>("PlayerBn").death);
	}

	[Fact]
	public void ObjectivesAndCrosshairShowWhileNotPaused()
	{
		Play.Level("This One2");
		Play.Run("1");
		Assert.True(Play.Drawn("24x24"));
		foreach (string objective in new[] { "Objective's:", "Identify Corpse 1", "Find Key", "Open Gate", "Identify Corpse 2", "Escape" })
			Assert.True(Play.Drawn(objective) && !Play.Grey(objective));
		Play.Get<PlayerManager>("PlayerBn").keyGot = true;
		Play.Run("1");
		Assert.True(Play.Grey("Find Key"));
		Play.Run("1 escape");
		Assert.False(Play.Drawn("24x24"));
		// The level is loaded at 1280×800. The size is changed only after that step, so the
		// recorded crosshair rect still shows the centre at half of 1280×800 with a 16-wide
		// texture.
		Screen.width = 1280;
		Screen.height = 800;
		Play.Level("This One2");
		Play.Run("1");
		Screen.width = 1920;
		Screen.height = 1200;
		Rect cross = Engine.drawn.Find(c => c.ToString().Contains("[16x16]")).rect;
		Assert.Equal(640, cross.x + cross.width / 2, 2);
		Assert.Equal(400, cross.y + cross.height / 2, 2);
		Assert.Equal(16, cross.width, 2);
	}

	[Fact]
	public void EachObjectiveGreysWhenItsOwnWorkIsDone()
	{
		Play.Level("This One2");
		markcorpses marker = Play.Get<markcorpses>("PlayerBn");
		marker.markednum = 1;
		Play.Run("1");
		Assert.True(Play.Grey("Identify Corpse 1"));
		Assert.False(Play.Grey("Identify Corpse 2") || Play.Grey("Find Key") || Play.Grey("Open Gate"));
		marker.markednum = 2;
		// The second corpse goes grey only together with standing at z = 190; the gate stays
		// open-coloured without the key.
		Play.Put("PlayerBn", 0, 190);
		Play.Run("1");
		Assert.True(Play.Grey("Identify Corpse 2"));
		Assert.False(Play.Grey("Open Gate"));
		// The player steps away to 185 and back into 190 after getting the key, so the gate spot
		// is entered again with keyGot set.
		Play.Put("PlayerBn", 0, 185);
		Play.Run("1");
		Play.Get<PlayerManager>("PlayerBn").keyGot = true;
		Play.Put("PlayerBn", 0, 190);
		Play.Run("1");
		Assert.True(Play.Grey("Open Gate"));
	}
}
