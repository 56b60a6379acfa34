/*
 * Loads the level "This One2" and checks the player's interactions in it. These cover picking up
 * the radio, torch charges and key with f, and opening and closing sign and photo text. They also
 * cover marking corpses and hiding tagged items with e, throwing the radio with the right mouse
 * button, the car spawning its clone once its conditions hold, and the gate opening with the key.
 * Each test sets the player's position directly, then runs frames with keys held and reads the
 * objects, sounds and GUI calls that result.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PickupTests
{
	/// <summary>
	/// The whole text the first sign shows when f is pressed at z 6; Drawn compares it against each
	/// label's text in full.
	/// </summary>
	const string SignOne = "So it looks like it is my turn to identify the corpses tonight. I remember Kenji told me that he lost the key to the gate near the second set of tori gates.";

	[Fact]
	public void LookAndActionPicksUpRadioTorchAndKey()
	{
		Play.Level("This One2");
		PlayerManager manager = Play.Get<PlayerManager>("PlayerBn");
		Play.Put("PlayerBn", 0, 97);
		Play.Run("1");
		GuiCall prompt = Engine.drawn.Find(c => c.image == manager.pickupGUIText);
		// The pickup prompt's texture must land at screen pixel (910, 928), which is after the GUI
		// matrix's scale has been applied to its rect.
		Assert.Equal(new[] { 910f, 928 }, new[] { prompt.rect.x, prompt.rect.y });
		Play.Press("f");
		Assert.True(manager.radioPickedUp && Play.Find("HeldRadio").activeSelf);
		Play.Put("PlayerBn", 0, 107);
		Play.Press("f");
		Assert.Equal(4, manager.torchCharges);
		Play.Put("PlayerBn", 0, 117);
		Play.Press("f");
		Assert.True(manager.keyGot);
		// The key object is not removed at the moment of pickup; it is gone only after 200 further
		// frames.
		Assert.NotNull(Play.Find("Key"));
		Play.Run("200");
		Assert.Null(Play.Find("Key"));
	}

	[Fact]
	public void SignAndPhotoTextShowsUntilActionOrWalkingAway()
	{
		Play.Level("This One2");
		Play.Put("PlayerBn", 0, 6);
		Play.Press("f");
		Assert.True(Play.Drawn(SignOne));
		Play.Press("f");
		Assert.False(Play.Drawn(SignOne));
		Play.Press("f");
		Play.Run("30 s");
		Assert.False(Play.Drawn(SignOne));
		Play.Put("PlayerBn", 0, 76);
		Play.Press("f");
		// Reading the photo stops the game clock by setting timeScale to 0, and the next f sets it
		// back to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Drawn("photo1") && Play.Drawn("Wait... This is a picture of my brother and I?"));
		Play.Press("f");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Drawn("photo1"));
	}

	[Fact]
	public void SignTextClosesPastAboutFiveAndAHalfUnits()
	{
		Play.Level("This One2");
		Play.Put("PlayerBn", 0, 6);
		Play.Press("f");
		Play.Put("PlayerBn", 0, 5);
		Play.Run("1");
		Assert.True(Play.Drawn(SignOne));
		// The text is still open at z 5 but closed at z 4.4, so it closes on distance alone,
		// without any key press.
		Play.Put("PlayerBn", 0, 4.4f);
		Play.Run("1");
		Assert.False(Play.Drawn(SignOne));
	}

	[Fact]
	public void RightMouseThrowsTheHeldRadioAlongTheView()
	{
		Play.Level("This One2");
		Play.Put("PlayerBn", 0, 97);
		Play.Press("f");
		// mouse1 is the right button. Held for one frame, it throws the radio, hides the held one,
		// clears radioPickedUp and leaves a clone that moves along z.
		Play.Run("1 mouse1");
		Assert.False(Play.Find("HeldRadio").activeSelf);
		Assert.False(Play.Get<PlayerManager>("PlayerBn").radioPickedUp);
		Vector3 start = Play.At("Radio(Clone)");
		Play.Run("10");
		Assert.True(Play.At("Radio(Clone)").z > start.z + 2);
	}

	[Fact]
	public void CarSpawnsTheLastWangelOnlyOnceCorpsesAndKeyAreDone()
	{
		Play.Level("This One2");
		Play.Put("PlayerBn", 45, 580);
		Play.Run("1");
		Assert.Null(Play.Find("Wangel1(Clone)"));
		Play.Put("PlayerBn", 45, 570);
		Play.Get<markcorpses>("PlayerBn").markednum = 2;
		Play.Get<PlayerManager>("PlayerBn").keyGot = true;
		Play.Run("1");
		// The clone appears only when the player comes back to z 580 after both conditions are
		// set, since the first visit without them spawned nothing.
		Play.Put("PlayerBn", 45, 580);
		Play.Run("1");
		Assert.Equal(new Vector3(45, 1, 591).ToString(), Play.At("Wangel1(Clone)").ToString());
		Play.Put("PlayerBn", 0, 190);
		Play.Run("1");
		Assert.True(Play.Grey("Open Gate"));
	}

	[Fact]
	public void ECloseToAnUnmarkedCorpseMarksIt()
	{
		Play.Level("This One2");
		markcorpses marker = Play.Get<markcorpses>("PlayerBn");
		Play.Put("PlayerBn", 0, 165.5f);
		Play.Press("e");
		Assert.Equal(0, marker.markednum);
		Play.Put("PlayerBn", 0, 168);
		// Run("1 e") holds e for one frame without the release frame that Press adds. At z 168
		// that marks the corpse, while at z 165.5 it was out of reach.
		Play.Run("1 e");
		Assert.False(Play.Find("Corpse1").activeSelf);
		Assert.Equal(new Vector3(0, 0.3f, 170).ToString(), Play.At("MarkedCorpse(Clone)").ToString());
		Assert.Equal(1, marker.markednum);
		Assert.True(Play.Heard("scream"));
		Play.Run("1");
		// A second e press after a released frame must not clone another marked corpse, so the
		// count stays at 1.
		Play.Run("1 e");
		Assert.Equal(1, Play.Count("MarkedCorpse(Clone)"));
	}

	[Fact]
	public void ECloseToAnItemHidesItByItsTag()
	{
		Play.Level("This One2");
		pickupClue clues = Play.Get<pickupClue>("PlayerBn");
		Play.Put("PlayerBn", 0, 129);
		Play.Press("e");
		Assert.False(Play.Find("Radio1").activeSelf);
		Assert.True(clues.itemPickedUp);
		Play.Put("PlayerBn", 0, 155);
		Play.Press("e");
		Assert.False(Play.Find("Torch3").activeSelf);
		Assert.True(Play.Find("Torch2").activeSelf);
		Play.Put("PlayerBn", 0, 119);
		Play.Press("e");
		Assert.False(Play.Find("Key").activeSelf);
		Assert.True(clues.keyget);
		// Errors are captured only around the repeat presses, where the items are already hidden,
		// and then sent back to TextWriter.Null, as Play's static constructor set them.
		StringWriter log = new StringWriter();
		Console.SetError(log);
		Play.Press("e");
		Play.Put("PlayerBn", 0, 129);
		Play.Press("e");
		Console.SetError(TextWriter.Null);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void GateOpensOnceForThePlayerWithTheKey()
	{
		Play.Level("This One2");
		Animation gate = Play.Get<Animation>("ToriiGateFBX");
		Play.Put("PlayerBn", 0, 190);
		Play.Run("1");
		// Without the key, standing at the gate starts no animation.
		Assert.Null(gate.playing);
		Play.Put("PlayerBn", 0, 185);
		Play.Get<PlayerManager>("PlayerBn").keyGot = true;
		Play.Run("1");
		Play.Put("PlayerBn", 0, 190);
		Play.Run("1");
		Assert.Equal("Open", gate.playing);
		Assert.True(Play.Heard("gate"));
		// Leaving and coming back with the key a second time must not make the gate sound heard
		// again.
		Play.Put("PlayerBn", 0, 185);
		Play.Run("1");
		Play.Put("PlayerBn", 0, 190);
		Play.Run("1");
		Assert.False(Play.Heard("gate"));
	}

	[Fact]
	public void LookingAtATaggedSignPopsUpItsLineSeeingPastLayerTwelve()
	{
		Play.Level("This One2");
		Play.Put("PlayerBn", 0, 6);
		Play.Run("1");
		Assert.True(Play.Drawn("I'm corpse finding tonight...Damn. Kenji has lost the key to the back gate too. It could be near the maintenance shed though..."));
		Play.Put("PlayerBn", 0, 3);
		Play.Run("1");
		Assert.False(Play.Drawn("I'm corpse finding tonight...Damn. Kenji has lost the key to the back gate too. It could be near the maintenance shed though..."));
		// A second sign at x -10, z 8 shows its own line.
		Play.Put("PlayerBn", -10, 8);
		Play.Run("1");
		Assert.True(Play.Drawn("Closed. Please return during opening hours."));
	}
}
