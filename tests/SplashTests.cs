/*
 * Checks that the splash logo starts fully transparent and that the splash moves on to the menu
 * either on a tap or by itself after about ten seconds.
 */
using Xunit;

public class SplashTests {
	[Fact]
	public void SplashFadesInAndATapLeadsToTheMenuWithTheDaysTextures() {
		Play play = new Play("SplashScreen");
		Assert.Matches(@"Logo at 320,480 material Materials/Splash alpha 0\.0", play.Do("look"));
		string shown = play.Do("tap 320 480", "wait 3", "look");
		Assert.Contains("scene MainScene loaded", shown);
		Assert.Contains("button leftGUIStyle", shown);
		string[] sky = { "Welcome-Back-1", "Scene-Welcome-Evening-1-COL", "Scene-Welcome-Nite-1-COL" };
		// The expected sky texture is indexed by the stored day pref.
		Assert.Contains("sky at 237,376 material sky texture Textures/" + sky[UnityEngine.PlayerPrefs.GetInt("day", -1)], shown);
	}

	[Fact]
	public void WithNoTapTheSplashMovesOnByItselfAfterAboutTenSeconds() {
		Play play = new Play("SplashScreen");
		Assert.DoesNotContain("MainScene", play.Do("wait 9.5"));
		Assert.Contains("scene MainScene loaded", play.Do("wait 2"));
	}
}
