/*
 * Walks from the main menu into the credits and checks the letters that come round, unlocking a
 * piñata by tapping its letter, the two links, page scrolling, when the logo shows, and both ways
 * back.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class CreditsTests {
	/// <summary>
	/// The logo is gone after 60 idle seconds, back 12 seconds later, and back at once after the
	/// taps on 360,885 and 580,880.
	/// </summary>
	const string Logo = "texture GUI/Logo 64,10 512x256";

	[Fact]
	public void LettersComeRoundPagesScrollLinksOpenAndTappingALetterUnlocksItsPiñata() {
		// With hitsDev4 at 2 the Fayer letter unlocks on its second tap: 2 goes to 1, then to 0,
		// which logs, sounds and stores isPinata4Locked = 0; a further tap writes no hitsDev4.
		Play play = new Play("MainScene", ("isFirstGame", 1), ("hitsDev4", 2), ("currentP", 4));
		Assert.Contains("scene Credits loaded", play.Do("wait 1.2", "tap 60 900", "wait 1.2"));
		string letters = play.Do("wait 2.2");
		for (int i = 0; i < 6; i++)
			letters += play.Do("look", "wait 5.2");
		// Takes the letter at y 483 with x from 300 to 399 in each look, in order; Fayer comes
		// round again after Andross.
		Assert.Equal("Fayer Josue JP Rob Andross Fayer", string.Join(" ", Regex.Matches(letters, @"Pinata-(\w+) at 3\d\d,483").Select(m => m.Groups[1].Value)));
		Assert.Contains("Pinata-Josue at 3", play.Do("look"));
		Assert.Contains("prefs hitsDev5 = 49", play.Do("tap 316 483"));
		for (int i = 0; i < 100 && !play.Do("look").Contains("Pinata-Fayer at 3"); i++)
			play.Do("wait 0.5");
		Assert.Contains("prefs hitsDev4 = 1", play.Do("tap 316 483"));
		Assert.Contains("prefs hitsDev4 = 0\nlog HP DEV 4 RESTANTE: 0\nsound Pinata-Fayer at 1\nprefs isPinata4Locked = 0", play.Do("tap 316 483"));
		Assert.DoesNotContain("hitsDev4", play.Do("tap 316 483"));
		Assert.Contains("url https://www.facebook.com/CyteLingames", play.Do("tap 50 880"));
		Assert.Contains("url http://www.twitter.com/CyteLin", play.Do("tap 150 880"));
		string pages = play.Do("tap 360 885", "wait 1", "look", "drag 320 800 320 500", "look");
		Assert.Contains("texture GUI/Credits01 0,590 640x640", pages);
		Assert.Contains("texture GUI/Credits01 0,289 640x640", pages);
		Assert.DoesNotContain(Logo, play.Do("wait 60", "look"));
		Assert.Contains(Logo, play.Do("wait 12", "look"));
		play.Do("tap 360 885", "tap 580 880", "wait 0.1");
		Assert.Contains(Logo, play.Do("look"));
		Assert.Contains("scene MainScene loaded", play.Do("tap 580 880", "wait 1.1"));
		Assert.Contains("Pinata-Fayer at 320,489 material Materials/Pinata-Fayer-COL", play.Do("wait 1.1", "look"));
		Assert.Contains("scene Credits loaded", play.Do("tap 60 900", "wait 1.2"));
		Assert.Contains("scene MainScene loaded", play.Do("key Escape"));
	}
}
