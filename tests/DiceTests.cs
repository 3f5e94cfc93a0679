using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DiceTests
{
	// Arrow taps in the menu strip, then frames enough for a carousel to finish its slide.
	const string CountUp = "touch Began 816 1780 0 0;frames 1", HeightUp = "touch Began 1032 1780 0 0;frames 1";
	const string ColourUp = "touch Began 384 1780 0 0;frames 15";
	const string Throw = "touch Began 540 500 0 0;frames 1";

	static Scene Play(params string[] commands)
	{
		Scene scene = new Scene();
		foreach (string command in commands.SelectMany(c => c.Split(';')))
			scene.Run(command);
		return scene;
	}

	[Fact]
	public void ThreeDiceThrownFromHeightTwentyShowTheFaceThatLandsOnTop()
	{
		Scene scene = Play("frames 1", CountUp, CountUp, HeightUp, ColourUp, ColourUp, "tilt 0.2 0.3 0", "frames 2", Throw, "land 90 0 0", "frames 30");
		string screen = scene.Run("show");

		Assert.Equal(3, screen.Split('\n').Count(l => l.StartsWith("die ") && l.Contains(" stopped value 2 colour 2 dice-mat-2")));
		Assert.Contains("number: 20", screen);
	}

	[Fact]
	public void ADieStillTurningOnTheSpotIsNotStoppedUntilItRests()
	{
		Scene scene = Play("frames 1", Throw);
		for (int i = 0; i < 30; i++)
		{
			scene.Run("land 0 " + 3 * i + " 0");
			scene.Run("frames 1");
		}
		Assert.False(scene.dice[0].stop);

		scene.Run("frames 25");
		Assert.True(scene.dice[0].stop);
		Assert.Equal(1, scene.dice[0].diceValue);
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
			scene.Run("frames 1");
			Assert.Equal("pin-6", face.texture.name);
			Assert.Equal(colour == 2 ? new Color(1, 1, 1, 0.5f) : new Color(0.2f, 0.2f, 0.2f, 0.5f), face.color);
		}

		scene.pin.displayValue = 0;
		scene.Run("frames 1");
		Assert.False(face.enabled);
	}
}
