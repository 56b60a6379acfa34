/*
 * Covers the torch's charge-and-overload cycle, its charge count and out-of-charge message, its
 * effect on the Mirotro enemy, the drum and static effects driven by enemy distance, and the
 * torch's visibility and relighting. Each test loads "This One2" and then reads the Light,
 * LightBehavior and PlayerManager fields after running counted steps with mouse0 or other inputs
 * held.
 */
using System;
using UnityEngine;
using Xunit;

public class TorchTests
{
	[Fact]
	public void LongChargeOverloadsTheTorchThenSpendsACharge()
	{
		Play.Level("This One2");
		PlayerManager manager = Play.Get<PlayerManager>("PlayerBn");
		Light spot = Play.Get<Light>("Spotlight");
		// The resting spotlight has angle 30, intensity 2.5 and range 30; an overload widens these
		// to 120, 5 and 60, then restores them.
		Assert.Equal(new[] { 30f, 2.5f, 30 }, new[] { spot.spotAngle, spot.intensity, spot.range });
		Play.Run("200 mouse0");
		Assert.True(Play.Heard("charge"));
		Assert.True(Play.Get<Light>("Glow").intensity > 3);
		// Releasing mouse0 after the long hold sets off the blast.
		Play.Run("1");
		Assert.True(Play.Heard("blast"));
		Assert.Equal(new[] { 120f, 5, 60 }, new[] { spot.spotAngle, spot.intensity, spot.range });
		Assert.True(Play.Drawn("3"));
		Play.Run("250");
		Assert.True(Play.Heard("blownlight"));
		// The overload uses one charge, from 3 to 2, and the drawn count follows it.
		Assert.Equal(2, manager.torchCharges);
		Assert.True(Play.Drawn("2"));
		Assert.Equal(new[] { 30f, 2.5f, 30 }, new[] { spot.spotAngle, spot.intensity, spot.range });
	}

	[Fact]
	public void HoldOfThreeSecondsOrLessOnlyPowersDown()
	{
		Play.Level("This One2");
		// A hold of 170 steps is below the overload threshold and 190 is above it, so the
		// threshold lies between them.
		Play.Run("170 mouse0");
		Play.Run("1");
		Assert.True(Play.Heard("powerdown"));
		Assert.False(Play.Get<LightBehavior>("Spotlight").GetOverloadStatus());
		Assert.Equal(0, Play.Get<Light>("Glow").intensity);
		Play.Run("190 mouse0");
		Play.Run("1");
		Assert.True(Play.Get<LightBehavior>("Spotlight").GetOverloadStatus());
		Play.Run("300");
		Assert.Equal(2, Play.Get<PlayerManager>("PlayerBn").torchCharges);
	}

	[Fact]
	public void ActionOnNothingAndTorchWithoutChargesDoNoHarm()
	{
		Play.Level("This One2");
		PlayerManager manager = Play.Get<PlayerManager>("PlayerBn");
		Play.Press("f");
		Assert.False(manager.radioPickedUp || manager.keyGot || manager.pickupBool);
		// With nothing in reach, pressing f changes no pickup flag and leaves the HUD at its usual
		// 8 drawn items.
		Assert.Equal(8, Engine.drawn.Count);
		manager.torchCharges = 0;
		Play.Run("30 mouse0");
		Assert.True(Play.Drawn("It seems I've run out of charges..."));
		Play.Run("1");
		// With no charges, releasing the button plays no powerdown and the glow stays off.
		Assert.False(Play.Heard("powerdown"));
		Assert.Equal(0, Play.Get<Light>("Glow").intensity);
		Play.Run("300");
		Assert.False(Play.Drawn("It seems I've run out of charges..."));
	}

	[Fact]
	public void OverloadedTorchKillsTheMirotroInView()
	{
		Play.Level("This One2");
		// An enemy in view is not harmed by a torch that is not overloaded.
		Play.Put("Mirotro", 0, 8);
		Play.Run("1");
		Assert.NotNull(Play.Find("Mirotro"));
		// The enemy is moved away while the torch charges and brought back only after release, so
		// what kills it is the overload itself, not the charging.
		Play.Put("Mirotro", 0, -80);
		Play.Run("190 mouse0");
		Play.Run("1");
		Play.Put("Mirotro", 0, 8);
		Play.Run("1");
		Assert.Null(Play.Find("Mirotro"));
		// When the enemy is gone, the static overlay is fully transparent.
		Assert.Equal(0, Play.Get<PlayerManager>("PlayerBn").staticRenderer.material.color.a);
	}

	[Fact]
	public void NearEnemyBeatsTheDrumAndDarkensTheStatic()
	{
		Play.Level("This One2");
		PlayerManager manager = Play.Get<PlayerManager>("PlayerBn");
		Play.Run("60");
		Play.Run("30");
		Assert.False(Play.Heard("drum"));
		// The enemy is at 40 units, the distance squared is 1600, and the drum starts at its
		// quietest level of 0.05.
		Play.Put("Mirotro", 0, -40);
		Play.Run("2");
		Assert.True(Play.Heard("drum"));
		Assert.Equal(0.05f, manager.creepySoundVolume);
		Play.Put("Mirotro", 0, -5);
		Play.Run("60");
		float health = Play.Get<EnemyScript>("Mirotro").GetPlayerHealth();
		Assert.InRange(health, 80, 95);
		// Static alpha is 1 - health/100, so 90 health gives 0.1.
		Assert.Equal(1 - health / 100, manager.staticRenderer.material.color.a, 2);
	}

	[Fact]
	public void DrumGrowsLouderBandByBandAsTheEnemyNears()
	{
		Play.Level("This One2");
		PlayerManager manager = Play.Get<PlayerManager>("PlayerBn");
		// The enemy script is turned off so that Mirotro stays where it is put and only distance
		// changes the drum.
		Play.Get<EnemyScript>("Mirotro").enabled = false;
		float last = 0;
		foreach (float squared in new[] { 1500f, 900, 700, 550, 400, 250, 150, 75, 40, 20 })
		{
			// Each entry is a squared distance, so the enemy is placed at its square root, from
			// about 38.7 down to about 4.5, one band per entry.
			Play.Put("Mirotro", 0, -(float)Math.Sqrt(squared));
			Play.Run("2");
			Assert.True(manager.creepySoundVolume > last, "at " + squared);
			last = manager.creepySoundVolume;
		}
		Assert.Equal(1, last);
		// Moving the enemy back out to 50 leaves the volume at 1; it does not fall again.
		Play.Put("Mirotro", 0, -50);
		Play.Run("2");
		Assert.Equal(1, manager.creepySoundVolume);
	}

	[Fact]
	public void TorchMeshesFollowShowtorchAndTheLightComesBackWithTheTorch()
	{
		Play.Level("This One2");
		ShowTorch torch = Play.Get<ShowTorch>("Torch");
		torch.Showtorch = false;
		Play.Run("1");
		Assert.False(Play.Get<MeshRenderer>("TorchMesh").enabled);
		torch.Showtorch = true;
		Play.Run("1");
		Assert.True(Play.Get<MeshRenderer>("TorchMesh").enabled);
		// The torch light is turned off by hand, and pressing e at z = 108 turns the Light and its
		// LightBehavior back on together.
		Play.Get<pickupClue>("PlayerBn").TorchLight = false;
		Play.Get<Light>("Spotlight").enabled = Play.Get<LightBehavior>("Spotlight").enabled = false;
		Play.Run("1");
		Assert.False(Play.Get<Light>("Spotlight").enabled);
		Play.Put("PlayerBn", 0, 108);
		Play.Run("1 e");
		Assert.True(Play.Get<Light>("Spotlight").enabled && Play.Get<LightBehavior>("Spotlight").enabled);
	}
}
