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
}
