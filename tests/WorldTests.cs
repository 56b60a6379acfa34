/*
 * Checks the level's enemies and triggers: Sluggy's single spawn, patrol, noise-based hearing and
 * the radio lure; the screamers and the runners they release; surface and lighting triggers;
 * pickups and throwing; level exits; and a death zone. Each test loads "This One2" through Play,
 * and the SpawnSluggy helper gives later tests a Sluggy clone a known distance away.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>Steps into Sluggy's spawn trigger and back out of its hearing.</summary>
	static void SpawnSluggy()
	{
		Play.Put("PlayerBn", 246, 620);
		Play.Run("1");
		Play.Put("PlayerBn", 246, 560);
		Play.Run("1");
	}

	[Fact]
	public void SluggySpawnsOncePatrolsAndChasesWhenItHearsTheRunningPlayer()
	{
		Play.Level("This One2");
		GameObject prefab = Play.Get<Spawnsluggy>("SluggyTrigger").Sluggy;
		Play.Put("PlayerBn", 246, 620);
		Play.Run("1");
		// Comparing printed forms avoids failing on tiny float differences in the spawn point.
		Assert.Equal(new Vector3(246, 1, 647).ToString(), Play.At("Sluggy(Clone)").ToString());
		Play.Put("PlayerBn", 246, 560);
		Play.Run("1");
		Play.Put("PlayerBn", 246, 620);
		Play.Run("1");
		// Entering the trigger a second time does not spawn another clone.
		Assert.Equal(1, Play.Count("Sluggy(Clone)"));
		Play.Put("PlayerBn", 246, 560);
		Play.Run("60");
		Assert.Equal(651, Play.At("Sluggy(Clone)").z, 0);
		Play.Put("PlayerBn", 246, 636);
		Play.Run("30");
		// The player stands about 11 units from a clone that has patrolled past 652, so it keeps
		// patrolling.
		Assert.True(Play.At("Sluggy(Clone)").z > 652);
		// Sprinting raises noise to 2, which is heard within 19 units, and the clone turns back
		// toward the player.
		Play.Run("90 left_shift");
		Assert.True(Play.At("Sluggy(Clone)").z < 650);
		// A second Sluggy: whichever one hears the player pauses its own path, and the other patrols.
		GameObject first = Play.Find("Sluggy(Clone)");
		GameObject second = (GameObject)UnityEngine.Object.Instantiate(prefab, first.transform.position + new Vector3(60, 0, 0), Quaternion.identity);
		foreach (GameObject[] heardAndNot in new[] { new[] { first, second }, new[] { second, first } })
		{
			// Standing 2 units from one clone is within hearing at any noise level, while the
			// other clone, 60 units away, is not.
			Play.Put("PlayerBn", heardAndNot[0].transform.position.x, heardAndNot[0].transform.position.z - 2);
			Play.Run("1");
			Assert.True(heardAndNot[0].GetComponent<iTween>().isPaused);
			Assert.False(heardAndNot[1].GetComponent<iTween>().isPaused);
		}
	}

	[Fact]
	public void SluggyHearingRangeFollowsThePlayersNoise()
	{
		Play.Level("This One2");
		SpawnSluggy();
		FPSInputControllerB controller = Play.Get<FPSInputControllerB>("PlayerBn");
		// Each row gives a noise level, a distance where it is heard and one where it is not:
		// noise 0 gives 2.5 and 4, noise 1 gives 9 and 11, noise 2 gives 19 and 21.
		foreach (float[] noise in new[] { new[] { 0f, 2.5f, 4 }, new[] { 1f, 9, 11 }, new[] { 2f, 19, 21 } })
		{
			controller.playerNoise = (int)noise[0];
			Vector3 sluggy = Play.At("Sluggy(Clone)");
			Play.Put("PlayerBn", sluggy.x, sluggy.z - noise[2]);
			Play.Run("1");
			// The player is placed relative to the clone's position before each step, so both
			// distances are measured from that point.
			Assert.False(Play.Get<iTween>("Sluggy(Clone)").isPaused);
			Play.Put("PlayerBn", sluggy.x, sluggy.z - noise[1]);
			Play.Run("1");
			Assert.True(Play.Get<iTween>("Sluggy(Clone)").isPaused);
		}
	}

	[Fact]
	public void ThrownRadioLuresSluggyForSixSeconds()
	{
		Play.Level("This One2");
		Play.Put("PlayerBn", 0, 97);
		Play.Press("f");
		// After the pickup, the radio on the table is gone.
		Play.Run("200");
		Assert.Null(Play.Find("RadioOnTable"));
		SpawnSluggy();
		// mouse1 throws the held radio, and the Sluggy clone then follows it.
		Play.Run("1 mouse1");
		AIChase chase = Play.Get<AIChase>("Sluggy(Clone)");
		Play.Run("300");
		Assert.Equal(Play.Find("Radio(Clone)").transform, chase.target);
		// After 370 steps in all, the lure has ended and the target is the player again.
		Play.Run("70");
		Assert.Equal(Play.Find("PlayerBn").transform, chase.target);
	}

	[Fact]
	public void ScreamersScreamSpawnOneWangelAndSetTheRunnerGoing()
	{
		Play.Level("This One2");
		Play.Put("PlayerBn", 209, 355);
		Play.Run("1");
		Assert.True(Play.Heard("scream"));
		// The clone appears 5 units in front of the trigger point, at z 350.
		Assert.Equal(new Vector3(209, 1, 350).ToString(), Play.At("Wangel(Clone)").ToString());
		Play.Run("200");
		Assert.True(Play.Find("Iwazaru").activeSelf);
		Play.Run("20");
		Assert.False(Play.Find("Iwazaru").activeSelf);
		// It stays a single clone, which then reaches the player.
		Assert.Equal(1, Play.Count("Wangel(Clone)"));
		Assert.True(Vector3.Distance(Play.At("Wangel(Clone)"), Play.At("PlayerBn")) < 1);
		Play.Level("This One2");
		Play.Put("PlayerBn", 150, 305);
		Play.Run("1");
		Assert.True(Play.Heard("scream2"));
		Assert.True(Play.Get<runtoplayer2>("Wangel2").enabled);
		Play.Run("30");
		Assert.False(Play.Heard("scream2"));
	}

	[Fact]
	public void RunnersWalkToTheirScreamerThenChaseThePlayer()
	{
		Play.Level("This One2");
		// Turning on this script alone starts all three runners.
		Play.Get<runtoplayer2>("Wangel2").enabled = true;
		Play.Run("60");
		Assert.Equal(380, Play.At("Wangel").z, 0);
		Assert.Equal(320, Play.At("Wangel2").z, 0);
		// Wangel is still walking to its screamer, so the chase script is off.
		Assert.True(Play.Get<RUntowardsscreamerscript>("Wangel").enabled && !Play.Get<EnemyScript>("Wangel").enabled);
		Play.Run("90");
		Assert.False(Play.Get<runtoplayer2>("Wangel2").enabled);
		foreach (string wangel in new[] { "Wangel", "Wangel1", "Wangel2" })
			Assert.True(Play.Get<EnemyScript>(wangel).enabled && !Play.Get<RUntowardsscreamerscript>(wangel).enabled);
		float before = Play.At("Wangel").magnitude;
		Play.Run("60");
		// Once chasing, Wangel's distance from the world origin falls by about 3 over 60 steps.
		Assert.Equal(before - 3, Play.At("Wangel").magnitude, 0);
	}

	[Fact]
	public void TriggersAndSmallScriptsDoTheirWork()
	{
		Play.Level("This One2");
		Play.Put("PlayerBn", 0, 210);
		Play.Run("1");
		Assert.True(WalkOnGravel.gravBool);
		Play.Put("PlayerBn", 0, 220);
		Play.Run("1");
		Assert.False(WalkOnGravel.gravBool);
		// woodBool is a private static field, so it is read by reflection with a null target.
		Assert.True((bool)typeof(WalkOnWood).GetField("woodBool", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
		Play.Put("PlayerBn", 0, 230);
		Play.Run("1");
		Assert.Equal(Color.black, RenderSettings.ambientLight);
		Play.Put("PlayerBn", 0, 240);
		Play.Run("1");
		Assert.Null(Play.Find("Lantern"));
		Play.Put("Mirotro", 0, 250);
		Play.Run("1");
		// The Mirotro at the same spot leaves the branch; only the player removes it.
		Assert.NotNull(Play.Find("Branch"));
		Play.Put("PlayerBn", 0, 250);
		Play.Run("1");
		Assert.Null(Play.Find("Branch"));
		StringWriter log = new StringWriter();
		// Error output is captured so the trigger's log line, which names the player, can be
		// checked, and it is set to discard output afterwards.
		Console.SetError(log);
		Play.Put("PlayerBn", 0, 260);
		Play.Run("1");
		Assert.Contains("PlayerBn", log.ToString());
		Console.SetError(TextWriter.Null);
		Play.Put("PlayerBn", 0, 270);
		Play.Run("1");
		Assert.True(Play.Heard("pickup"));
		// Turning to face +x first makes the thrown object's velocity show up in x.
		Play.Run("9 mx=3");
		Play.Run("1 mouse1");
		Assert.True(Play.Get<Rigidbody>("Deoderant(Clone)").velocity.x > 10);
		Play.Put("Ghost", 0, 300);
		Play.Run("300");
		// The ghost stays about 5 units from the player.
		Assert.Equal(5, Vector3.Distance(Play.At("Ghost"), Play.At("PlayerBn")), 0);
		Assert.Equal(1, Play.Count("demongirl(Clone)"));
		Assert.Equal(new Vector3(-30, 1, -28).ToString(), Play.At("demongirl(Clone)").ToString());
		Play.Put("PlayerBn", 40, 0);
		Play.Run("1");
		Assert.Equal("sdf", Application.loadedLevelName);
		Play.Level("This One2");
		Play.Put("PlayerBn", 20, 0);
		Play.Run("1");
		Assert.Equal("sdfv4", Application.loadedLevelName);
		Play.Level("This One2");
		Play.Put("PlayerBn", 0, -20);
		// 31 steps inside this zone are enough to reach the death screen.
		Play.Run("31");
		Assert.True(Play.Drawn("youaredead") && Play.Drawn("Play Again") && Play.Drawn("Exit"));
		Play.Run("1 click=Play_Again");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}
}
