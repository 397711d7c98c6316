/*
 * Plays a candy round with a multiplier of 5 and 100 candies already stored. It checks that the
 * score scene banks candies times the multiplier once, then that each button loads its scene.
 */
using Xunit;

public class ScoreTests {
	[Theory]
	[InlineData("tap 320 645", "MainGame")]
	[InlineData("tap 320 785", "MainScene")]
	public void AfterACandyGameTheCandiesTimesTheMultiplierAreBankedOnce(string button, string scene) {
		Play play = new Play("CandyScene", ("multiplier", 5), ("Total Candies", 100));
		play.Do("wait 0.1");
		Play.Drop("Oval");
		play.Do("wait 0.5");
		Play.Drop("Sugus");
		play.Do("wait 0.5");
		Play.Drop("PinataPice1");
		string shown = play.Do("wait 2.6", "look");
		// Two candies at multiplier 5 score 10, so the stored 100 becomes 110.
		Assert.Contains("prefs Player Score = 2\nscene ScoreScene loaded\nprefs Total Candies = 110", shown);
		Assert.Contains("label \"Candies 2\" 170,250 300x60\n  label \"Multiplier 5\" 170,330 300x60\n  label \"Score 10\"", shown);
		// Another second with no prefs written shows the total is banked only once.
		Assert.DoesNotContain("prefs", play.Do("wait 1"));
		Assert.Contains("scene " + scene + " loaded", play.Do(button, "wait 1.1"));
	}
}
