using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scene with the player's input and the physics' part.
public class DiceTests
{
	// Arrow taps in the menu strip; a number takes the tap a frame later, a carousel after its slide.
	const string CountUp = "touch Began 816 1780 0 0;frames 2", CountDown = "touch Began 696 1780 0 0;frames 2";
	const string HeightUp = "touch Began 1032 1780 0 0;frames 2", HeightDown = "touch Began 912 1780 0 0;frames 2";
	/// <summary>
	/// Shape is k = 0 (48 and 168), colour up is k = 1 (384) and background up is k = 2 (600).
	/// </summary>
	const string ShapeUp = "touch Began 168 1780 0 0;frames 15", ShapeDown = "touch Began 48 1780 0 0;frames 15";
	const string ColourUp = "touch Began 384 1780 0 0;frames 15", BackgroundUp = "touch Began 600 1780 0 0;frames 15";
	/// <summary>
	/// The tap at y 500 lies below the strip that MasterScript.Update leaves alone (Screen.height -
	/// 200 = 1720).
	/// </summary>
	const string Throw = "touch Began 540 500 0 0;frames 1";

	static Scene Play(params string[] commands)
	{
		return Do(new Scene(), commands);
	}

	static Scene Do(Scene scene, params string[] commands)
	{
		foreach (string command in commands.SelectMany(c => c.Split(';')))
			Assert.Equal("", scene.Run(command));
		return scene;
	}

	static string Shown(Scene scene, string start)
	{
		// Lines of show that start with the prefix, joined with "|". Note that show also clears
		// the played clips.
		return string.Join("|", scene.Run("show").Split('\n').Where(l => l.StartsWith(start)));
	}

	static string[] Clips()
	{
		return AudioSource.played.Select(c => c.name).ToArray();
	}

	static string Label(float x, float y)
	{
		// Single throws unless exactly one label of the last frame sits at that spot.
		return GUI.labels.Single(l => l.rect.x == x && l.rect.y == y).text;
	}

	[Fact]
	public void ThreeDiceThrownFromHeightTwentyShowTheFaceThatLandsOnTop()
	{
		// Two count-ups give 3 dice, one height-up gives height 20, and two colour-ups give colour
		// 2. Landing at Euler (90, 0, 0) turns face 2's marker from (0, 0, -0.5) to (0, 0.5, 0),
		// so each die reads 2.
		Scene scene = Play("frames 1", CountUp, CountUp, HeightUp, ColourUp, ColourUp, "tilt 0.2 0.3 0", "frames 2", Throw, "land 90 0 0", "frames 30");
		string screen = scene.Run("show");

		Assert.Equal(3, screen.Split('\n').Count(l => l.StartsWith("die ") && l.Contains(" stopped value 2 colour 2 dice-mat-2")));
		// The height display, numbers[1], still shows the chosen 20.
		Assert.Contains("number: 20", screen);
	}

	[Fact]
	public void TheFirstTotalDiceAreHeldAtDiceHeightSpacedApartInTheChosenColour()
	{
		Scene scene = Play("frames 1", CountUp, CountUp, HeightUp, ColourUp);
		DiceControl[] inPlay = scene.dice.Take(3).ToArray();

		Assert.All(scene.dice.Skip(3), d => Assert.False(d.gameObject.activeSelf));
		Assert.All(inPlay, d =>
		{
			Assert.True(d.gameObject.activeSelf && d.prepare && !d.downStart && !d.rigidbody.useGravity && d.collider.isTrigger);
			// startPostion sets y to diceHeight and keeps the dice there while they are held.
			Assert.Equal(20, d.transform.position.y);
			Assert.Equal("dice-mat-1", d.renderer.material.name);
		});
		// Every ordered pair is compared. Rows of ten are spaced two units apart in x and z, so no
		// two dice share a spot.
		Assert.All(inPlay.SelectMany(a => inPlay.Where(b => b != a), (a, b) => a.transform.position - b.transform.position),
			v => Assert.True(Math.Abs(v.x) >= 1 || Math.Abs(v.z) >= 1));
	}

	[Fact]
	public void HeldDiceSpinByTiltATapBelowTheMenusThrowsThemAndTheNextSetsThemUp()
	{
		Scene scene = Play("frames 1");
		Rigidbody body = scene.dice[0].rigidbody;
		// This first frame's torque with no tilt is the baseline; the next check measures only the
		// change that the tilt adds.
		Assert.Equal(new Vector3(-1000, 0, 0), body.torque);
		Vector3 before = body.torque;
		Do(scene, "tilt 0.5 0.25 0", "frames 1");
		Assert.Equal(new Vector3(250, 0, -500), body.torque - before);

		// A tap at y 1900 is inside the menu strip, so nothing is thrown.
		Do(scene, "touch Began 540 1900 0 0;frames 1");
		Assert.False(scene.dice[0].downStart);
		Do(scene, Throw);
		Assert.True(scene.dice[0].downStart && body.useGravity && !scene.dice[0].collider.isTrigger);
		before = body.torque;
		Do(scene, "frames 1");
		// Once thrown, frames add no more torque.
		Assert.Equal(before, body.torque);

		// With dice[0] thrown, the next tap runs startPostion again, which puts the die back at
		// the default height of 10.
		Do(scene, "land 0 0 0", "frames 30", Throw, "frames 1");
		Assert.True(scene.dice[0].prepare && !scene.dice[0].downStart);
		Assert.Equal(10, scene.dice[0].transform.position.y);
	}

	[Fact]
	public void AThrownDieAtRestReadsTheFaceOnTop()
	{
		// As traced above, Euler (90, 0, 0) puts face 2 on top.
		Scene scene = Play("frames 1", Throw, "land 90 0 0", "frames 25");
		Assert.True(scene.dice[0].stop);
		Assert.Equal(2, scene.dice[0].diceValue);

		// A 90° turn about z carries face 3's (0.5, 0, 0) to (0, 0.5, 0).
		Do(scene, "land 0 0 90", "frames 25");
		Assert.Equal(3, scene.dice[0].diceValue);
	}

	[Fact]
	public void ADieStillTurningOnTheSpotIsNotStoppedUntilItRests()
	{
		Scene scene = Play("frames 1", Throw);
		for (int i = 0; i < 30; i++)
			Do(scene, "land 0 " + 3 * i + " 0", "frames 1");
		Assert.False(scene.dice[0].stop);

		Do(scene, "frames 25");
		Assert.True(scene.dice[0].stop);
		Assert.Equal(1, scene.dice[0].diceValue);
	}

	[Fact]
	public void ADieSoundsOnTheCupOnlyWithItsSoundOn()
	{
		// Only dice[0] is in play, since the default totalDice is 1.
		Scene scene = Play("frames 1", "hit Cup");
		Assert.Equal(new[] { "dice-hit" }, Clips());
		// The scene built this source at 0.5, so the test expects the volume to have been changed
		// to 1.
		Assert.Equal(1, scene.dice[0].audio.volume);

		AudioSource.played.Clear();
		Do(scene, "hit Ground");
		Assert.DoesNotContain("dice-hit", Clips());

		AudioSource.played.Clear();
		scene.dice[0].SoundOn = false;
		Do(scene, "hit Cup");
		Assert.Empty(Clips());
	}

	[Fact]
	public void TheGroundPlaysOneTwoOrThreeClipsByDiceCountOnItsFirstHitOnly()
	{
		// Only master's count changes here; startPostion does not run again, so one die stays in
		// play. The number of clips therefore follows totalDice, not the dice hit.
		foreach ((int count, int clips) in new[] { (19, 1), (20, 2), (30, 3) })
		{
			Scene scene = Play("frames 1");
			scene.master.totalDice = count;
			Do(scene, "hit Ground", "frames 20");
			Assert.Equal(new[] { "ground-1", "ground-2", "ground-3" }.Take(clips), Clips());

			AudioSource.played.Clear();
			// A second hit on the ground plays nothing.
			Do(scene, "hit Ground", "frames 20");
			Assert.Empty(Clips());
		}

		Scene quiet = Play("frames 1");
		quiet.master.soundSW = false;
		Do(quiet, "hit Ground", "frames 20");
		Assert.Empty(Clips());
	}

	[Fact]
	public void CarouselArrowsStepWithWrapAfterTheSlideShowNeighboursAndSetTheDiceUpAgain()
	{
		// Five frames after the tap, num is still unchanged. The step lands later, and down from 0
		// wraps to 5.
		Scene scene = Play("frames 1", "touch Began 48 1780 0 0;frames 5");
		MenuTextureScript shape = scene.carousels[0];
		Assert.Equal(0, shape.num);
		Do(scene, "frames 10");
		Assert.Equal(5, scene.master.kindNum);
		// The slots show the entries two before to two after the current one, with wrap: 3 4 5 0
		// 1.
		Assert.Equal("menu 0: shape-5 slots shape-3 shape-4 shape-5 shape-0 shape-1", Shown(scene, "menu 0: "));
		Do(scene, ShapeUp);
		Assert.Equal(0, scene.master.kindNum);

		Do(scene, Throw, ColourUp, BackgroundUp);
		MenuTextureScript colour = scene.carousels[1];
		Assert.Equal(1, scene.master.BG);
		Assert.Equal(1, scene.master.diceColor);
		Assert.True(scene.dice[0].prepare && !scene.dice[0].downStart);
		Assert.Equal("dice-mat-1", scene.dice[0].renderer.material.name);
		Assert.Equal("color-1", colour.guiTexture.texture.name);
		// With colour 1, slots 0, 1, 3 and 4 show entries 1-2, 1-1, 1+1 and 1+2, where -1 wraps to
		// 5.
		foreach ((int slot, int entry) in new[] { (0, 5), (1, 0), (3, 2), (4, 3) })
		{
			Color tint = colour.menuLRObj[slot].gameObject.guiTexture.color, expected = colour.colorList[entry];
			Assert.Equal((expected.r, expected.g, expected.b), (tint.r, tint.g, tint.b));
		}
	}

	[Fact]
	public void NumberArrowsStepWithWrapAndTheDisplayAndMasterTakeTheValue()
	{
		// Stepping down from 1 wraps to 50, and from 10 wraps to 100.
		Scene scene = Play("frames 1", CountDown, HeightDown);
		Assert.Equal((50, 100), (scene.master.totalDice, scene.master.diceHeight));
		Assert.Equal("number: 50|number: 100", Shown(scene, "number: "));
		// The last die is active again, which shows the dice were set up after the change.
		Assert.True(scene.dice[49].gameObject.activeSelf);

		Do(scene, CountUp, HeightUp);
		Assert.Equal((1, 10), (scene.master.totalDice, scene.master.diceHeight));
		Assert.Equal("number: 1|number: 10", Shown(scene, "number: "));
	}

	[Fact]
	public void ANumberShowsOneTwoOrThreeDigitsCentredOnCenterPosAndNoneAtZero()
	{
		Scene scene = Play("frames 1");
		NumDisplayScript number = scene.numbers[0];
		// Each digit's left edge is 32 px from the next, and the group is centred on 756. Two
		// digits at 724 and 756 span 724 to 788, whose centre is 756. Only the last three digits
		// of 1234 are shown.
		foreach ((int value, string digits, float[] x) in new[] { (7, "7", new[] { 740f }), (42, "42", new[] { 756f, 724f }),
			(123, "123", new[] { 772f, 740f, 708f }), (1234, "234", new[] { 772f, 740f, 708f }), (0, "", new float[0]) })
		{
			number.displayValue = value;
			Do(scene, "frames 1");
			GUITexture[] shown = number.GUITex.Where(g => g.enabled).ToArray();
			Assert.Equal(x, shown.Select(g => g.pixelInset.x));
			// 1830 is the centre's 1862 minus half of the 64 px digit height.
			Assert.All(shown, g => Assert.Equal(1830, g.pixelInset.y));
			Assert.Equal(digits, string.Concat(shown.Reverse().Select(g => g.texture.name.Substring(6))));
		}
	}

	[Fact]
	public void APipFaceShowsItsOwnTextureTintedByColourAndHidesAtZero()
	{
		Scene scene = Play("frames 1");
		GUITexture face = scene.pin.guiTexture;
		Assert.Equal("pin-1", face.texture.name);
		Assert.Equal(new Color(0.7f, 0, 0, 0.5f), face.color);

		scene.pin.displayValue = 6;
		foreach (int colour in new[] { 0, 4, 2 })
		{
			scene.pin.colorNo = colour;
			Do(scene, "frames 1");
			Assert.Equal("pin-6", face.texture.name);
			// Colour 2 tints the face white; 0 and 4 both tint it dark grey.
			Assert.Equal(colour == 2 ? new Color(1, 1, 1, 0.5f) : new Color(0.2f, 0.2f, 0.2f, 0.5f), face.color);
		}

		scene.pin.displayValue = 0;
		Do(scene, "frames 1");
		Assert.False(face.enabled);
	}

	[Fact]
	public void TheAutoCameraCentresOnTheDiceZoomsOutByTheirXSpreadAndTiltsByHeight()
	{
		CameraControler camera = Play("frames 1", CountUp, CountUp, HeightUp, "frames 1").autoCamera;
		// Three dice at x -9, -7 and -5 (with z -4, height 20) centre the camera at (-7, 20, -4).
		Assert.Equal(new Vector3(-7, 20, -4), camera.transform.position);
		Assert.Equal(-18, camera.ZoomCamera.localPosition.z);
		Assert.Equal(42, camera.transform.eulerAngles.x, 3);
	}

	[Fact]
	public void TheTouchCameraPansBelowTheMenusAndPinchZoomsWithinItsClamps()
	{
		Scene scene = Play("frames 1", "touch Moved 540 500 10 20;frames 1");
		Transform camera = scene.touchCamera.transform, zoom = scene.touchCamera.ZoomCamera;
		// A finger moved by (10, 20) moves the camera by (-1, 0, -2).
		Assert.Equal(new Vector3(-1, 0, -2), camera.localPosition);
		Do(scene, "touch Moved 540 1800 10 20;frames 1");
		// The same drag at y 1800, inside the menu strip, does not pan.
		Assert.Equal(new Vector3(-1, 0, -2), camera.localPosition);
		Do(scene, "touch Moved 540 500 -1000 -1000;frames 1");
		// A drag of (-1000, -1000) would move the camera by (100, 0, 100), but the clamp holds it
		// at 20 on each axis.
		Assert.Equal(new Vector3(20, 0, 20), camera.localPosition);

		// Fingers 200, 300 and 400 apart.
		const string Near = "touch Moved 400 800 0 0 600 800 0 0;frames 1", Mid = "touch Moved 350 800 0 0 650 800 0 0;frames 1";
		const string Far = "touch Moved 300 800 0 0 700 800 0 0;frames 1";
		// Pinching from 400 px apart to 200 px hits the inner zoom clamp of -50. Near then Far
		// reaches the outer clamp of -7.
		Do(scene, Far, Near);
		Assert.Equal(-50, zoom.localPosition.z);
		Do(scene, "frames 1", Near, Mid);
		Assert.Equal(-20, zoom.localPosition.z, 3);
		Do(scene, "frames 1", Near, Far);
		Assert.Equal(-7, zoom.localPosition.z);
	}

	[Fact]
	public void TheCentreBoxSitsAtTheMiddleOfThreeDiceAndReportsTheirSpread()
	{
		Scene scene = Play("frames 1", CountUp, CountUp, HeightUp);
		scene.dice[2].transform.position = new Vector3(1, 26, 2);
		Do(scene, "frames 1");
		// The box sits at the midpoint of the dice's extremes, not their mean: x (-9 + 1) / 2 =
		// -4, y (20 + 26) / 2 = 23 and z (-4 + 2) / 2 = -1. The spread is max minus min: (10, 6,
		// 6).
		Assert.Equal(new Vector3(-4, 23, -1), scene.centerBox.transform.position);
		Assert.Equal(new Vector3(10, 6, 6), scene.centerBox.disDice);
	}

	[Fact]
	public void TurningOverForMoreThanFiveFramesWithTheDieHighOpensTheBoxForTwoSeconds()
	{
		// At the default height of 10, ten frames of turning over do not open the box.
		Scene scene = Play("frames 1", "tilt 0 0 0.9", "frames 10");
		Assert.False(scene.clearBox.collider.isTrigger);

		Do(scene, "tilt 0 0 0", HeightUp, "tilt 0 0 0.9", "frames 5");
		Assert.False(scene.clearBox.collider.isTrigger);
		// The two labels show 0 and 5 after five frames of turning over at height 20.
		Assert.Equal(("0", "5"), (Label(100, 200), Label(100, 220)));
		// The box opens after the sixth frame. Two seconds at 0.02 s a frame is 100 frames, which
		// falls between the 91 frames checked here and the 106 checked next.
		Do(scene, "frames 1", "tilt 0 0 0", "frames 90");
		Assert.True(scene.clearBox.collider.isTrigger);
		Do(scene, "frames 15");
		Assert.False(scene.clearBox.collider.isTrigger);
	}

	[Fact]
	public void TheSensorBoardTurnsTowardTheTiltAndKeyAOrOneTouchMakesACopy()
	{
		Scene scene = Play("frames 1", "tilt 0.5 -0.5 0", "frames 10");
		Vector3 angles = scene.sensor.obj02.eulerAngles;
		Assert.InRange(angles.x, 9.5f, 10.5f);
		Assert.InRange(angles.z - 360, -10.5f, -9.5f);
		Assert.Equal("45", Label(100, 70));

		Func<int> copies = () => GameObject.all.Count(g => g.name == "Bullet(Clone)");
		// Pressing the a key makes one copy. A two-finger touch makes none, and a one-finger touch
		// makes a second copy.
		Do(scene, "key a;frames 1");
		Assert.Equal(1, copies());
		Do(scene, "touch Stationary 540 500 0 0 600 500 0 0;frames 1");
		Assert.Equal(1, copies());
		Do(scene, "touch Stationary 540 500 0 0;frames 1");
		Assert.Equal(2, copies());
		Assert.Equal("1", Label(100, 0));
	}

	[Fact]
	public void TextWidthFollowsTheScreensAspect()
	{
		Scene scene = Play("frames 1");
		// The x scale is height over width: 1920 / 1080 ≈ 1.778. After the screen is swapped it
		// becomes 1080 / 1920 = 0.5625.
		Assert.Equal(1920f / 1080, scene.text.transform.localScale.x, 5);
		(Screen.width, Screen.height) = (1920, 1080);
		Do(scene, "frames 1");
		Assert.Equal(0.5625f, scene.text.transform.localScale.x, 5);
	}

	[Fact]
	public void LightningFollowsItsTargetOnXAndZAndCyclesItsTextures()
	{
		Scene scene = Play("frames 1");
		// Die 0 is placed at x = 0 * 2 - 9 = -9 and z = 0 * 2 - 4 = -4; the lightning takes those
		// and keeps its own height of 30.
		Assert.Equal(new Vector3(-9, 30, -4), scene.lightning.transform.position);
		// After the first frame the texture is lightning-1, and each further frame moves one on,
		// wrapping back to lightning-0.
		foreach (string texture in new[] { "lightning-1", "lightning-2", "lightning-0" })
		{
			Assert.Equal(texture, scene.lightning.renderer.material.GetTexture("_MainTex").name);
			Do(scene, "frames 1");
		}
	}
}
