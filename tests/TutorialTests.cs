/*
 * Plays the tutorial from the menu's star, checking each instruction page as its step completes.
 * It then checks that the score screen returns to the menu and that a second start loads the main
 * game. Steer finds the falling piece's lane from the tutorial's rail centres and taps toward it
 * until Tutorial.isFirstClay is set.
 */
using UnityEngine;
using Xunit;

public class TutorialTests {
	/// <summary>
	/// Returns the first instruction page path in the look output, or empty when none is shown.
	/// </summary>
	static string Instruction(Play play) {
		return System.Text.RegularExpressions.Regex.Match(play.Do("look"), @"GUI/Instrucciones_\d+").Value;
	}

	// Taps toward the lane of the falling piece; false when none is falling.
	static bool Steer(Play play) {
		GameObject piece = Play.Find("Oval(Clone)") ?? Play.Find("PinataPice4(Clone)");
		if (piece == null)
			return false;
		// The lane is the rail centre within 0.1 of the piece's x, or -1 when none matches.
		int lane = System.Array.FindIndex(Tutorial.railCenter, c => System.Math.Abs(c.x - piece.transform.position.x) < 0.1f);
		// Taps the side of the piece's lane relative to the kid's rail, or only waits when they
		// match.
		play.Do(lane > ChildrenController.rail ? "tap 600 700" : lane < ChildrenController.rail ? "tap 100 700" : "wait 0.1", "wait 0.2");
		return true;
	}

	[Fact]
	public void FromTheStarToTheScoreScreenAndThenTheMenuPlaysMainGame() {
		Play play = new Play("MainScene");
		play.Do("wait 1.2", "tap 70 480", "wait 0.6", "tap 320 489", "tap 325 695");
		Assert.Contains("scene Tutorial loaded", play.Do("wait 1.2"));
		play.Do("wait 1.1");
		Assert.Equal("GUI/Instrucciones_1", Instruction(play));
		play.Do("wait 1");
		Assert.Equal("GUI/Instrucciones_2", Instruction(play));
		play.Do("tap 320 489", "wait 2");
		Assert.Equal("GUI/Instrucciones_3", Instruction(play));
		play.Do("tilt 0.6", "wait 2.5", "tilt 0");
		Assert.Equal("GUI/Instrucciones_4", Instruction(play));
		// Nine hits leave the star on its third damage mesh.
		for (int i = 0; i < 9; i++)
			Assert.Contains("sound hitEffects", play.Do("tap 322 488"));
		Assert.Equal("Star-damage3", Play.Find("Pinata-Star").GetComponent<MeshFilter>().mesh.name);
		Assert.Contains("button \"TOUCH\"", play.Do("wait 4.1", "look"));
		Assert.Contains("prefs Game Input = 0", play.Do("tap 320 585", "wait 0.1"));
		Assert.Equal("GUI/Instrucciones_8", Instruction(play));
		play.Do("tap 100 700", "wait 0.3");
		Assert.Equal("GUI/Instrucciones_9", Instruction(play));
		play.Do("tap 600 700", "wait 0.3");
		Assert.Equal("GUI/Instrucciones_10", Instruction(play));
		play.Do("tap 100 700", "wait 3");
		Assert.Equal("GUI/Instrucciones_11", Instruction(play));
		// Capped at 1000 rounds so a missed piece cannot loop forever.
		for (int i = 0; i < 1000 && !Tutorial.isFirstClay; i++)
			if (!Steer(play))
				play.Do("wait 0.1");
		Assert.Equal(10, Tutorial.sugarRush);
		Assert.Equal("GUI/Instrucciones_18", Instruction(play));
		string score = play.Do("wait 4.1", "look");
		Assert.Contains("prefs isFirstGame = 1", score);
		Assert.Contains("label \"Candies " + Tutorial.score + "\"", score);
		Assert.Contains("scene MainScene loaded", play.Do("tap 320 785", "wait 1.2"));
		// With isFirstGame stored, the same star taps now load MainGame instead of Tutorial.
		Assert.Contains("scene MainGame loaded", play.Do("wait 1", "tap 320 489", "tap 325 695", "wait 1.2"));
	}
}
