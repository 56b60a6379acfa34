/*
 * Drives the level "sdf" frame by frame through typed input lines and checks the player's movement
 * distances, the static overlay's fade, the death count, the heat and sprint meters and the
 * ghost's switch between chasing and path following. Each test loads the level afresh, then
 * alternates runs of frames with direct edits of positions or meter values before it asserts.
 */
using UnityEngine;
using Xunit;

public class OldRigTests
{
	[Fact]
	public void OldControllerRunsFadesTheStaticBeatsAndCountsDeaths()
	{
		Play.Level("sdf");
		Play.Get<walk>("Player").enabled = false;
		Play.Run("60 w");
		Assert.Equal(6, Play.At("Player").z, 1);
		Assert.True(Play.Heard("heartbeat"));
		Play.Run("60 w left_shift");
		Assert.Equal(15, Play.At("Player").z, 1);
		float squared = (40 - Play.At("Player").z) * (40 - Play.At("Player").z);
		// At z 15 the fade term is (40 − 15)² / 2500 = 625 / 2500 = 0.25, so the static's alpha
		// must read 0.6 − 0.25 = 0.35.
		Assert.Equal(0.6f - squared / 2500, Play.Get<MeshRenderer>("StaticObject").material.color.a, 2);
		Play.Put("Player", 0, 39);
		Play.Run("1");
		Assert.Equal(1, Play.Get<FPSInputController>("Player").death);
	}

	[Fact]
	public void WalkScriptMovesWithWasdAndShiftAddsMore()
	{
		Play.Level("sdf");
		Play.Get<FPSInputController>("Player").enabled = false;
		Play.Run("60 w");
		Assert.Equal(5.5, Play.At("Player").z, 2);
		Play.Run("60 d left_shift");
		Assert.Equal(11.01, Play.At("Player").x, 2);
	}

	[Fact]
	public void HeatFromMovementSwitchesTheGhostFromChaseToPath()
	{
		Play.Level("sdf");
		GUItest meters = Play.Get<GUItest>("Main Camera");
		Play.Run("1");
		Rect view = Play.Get<Camera>("Main Camera").pixelRect;
		Assert.Equal(new[] { 0f, 60, 1920, 1080 }, new[] { view.x, view.y, view.width, view.height });
		Play.Run("120 w left_shift");
		Assert.Equal(6, meters.heat, 0);
		Assert.Equal(10, meters.sprint, 0);
		Assert.True(Play.Get<chaseplayer>("ghostaimobwithanimation").enabled);
		Assert.False(Play.Get<FollowPath>("ghostaimobwithanimation").enabled);
		// Setting heat past 40 by hand is enough for one frame to swap the ghost from chaseplayer
		// to FollowPath.
		meters.heat = 41;
		Play.Run("1");
		Assert.False(Play.Get<chaseplayer>("ghostaimobwithanimation").enabled);
		Assert.True(Play.Get<FollowPath>("ghostaimobwithanimation").enabled);
		Play.Run("60");
		Assert.Equal(36, meters.heat, 0);
		Assert.Equal(4, meters.sprint, 0);
	}

	[Fact]
	public void GhostKeepsItsStateBetweenHeat35And40()
	{
		Play.Level("sdf");
		GUItest meters = Play.Get<GUItest>("Main Camera");
		chaseplayer chase = Play.Get<chaseplayer>("ghostaimobwithanimation");
		meters.heat = 37;
		Play.Run("1");
		Assert.True(chase.enabled);
		meters.heat = 40.5f;
		Play.Run("1");
		Assert.False(chase.enabled);
		// Between the two thresholds, as at 37, the ghost keeps whichever state it already had, so
		// here it stays off chase until heat is brought down near 35.
		meters.heat = 37;
		Play.Run("1");
		Assert.False(chase.enabled);
		meters.heat = 35.05f;
		Play.Run("1");
		Assert.True(chase.enabled);
	}
}
