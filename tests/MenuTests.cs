/*
 * Drives the main menu's piñata carousel by taps and checks the look text, stored preferences and
 * scene loads: browsing with wrap-round, buying with enough or too few candies, opening a panel
 * mid-slide and swapping the two kids.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Taps on the right and left arrows, on the shown piñata, on the button in its panel and on
	/// that panel's back button.
	/// </summary>
	const string Right = "tap 570 480", Left = "tap 70 480", Piñata = "tap 320 489", PanelButton = "tap 325 695", Back = "tap 320 815";

	[Fact]
	public void BrowsingWrapsThroughTheTwelveAndPlayStartsTheShownPiñata() {
		Play play = new Play("MainScene", ("isFirstGame", 1), ("currentP", 0));
		play.Do("wait 1.2");
		Transform star = Play.Find("Pinata-Star").transform;
		float angle = star.eulerAngles.y;
		// Left turns the star and wraps from index 0 to HighScore; eleven Rights and one more
		// reach index 11, since 0 − 1 + 12 wraps to 11, matching Bio_11 and the stored currentP =
		// 11.
		play.Do(Left, "wait 0.6");
		Assert.True(star.eulerAngles.y > angle);
		Assert.Contains("Pinata-HighScore at 320,489 material Materials/Pinata-HighScore-COL", play.Do("look"));
		Assert.Equal(1, Play.Count("Root"));
		for (int i = 0; i < 11; i++)
			play.Do(Right, "wait 0.6");
		Assert.NotNull(Play.Find("RootKoku(Clone)"));
		play.Do(Right, "wait 0.6", Piñata);
		Assert.Contains("texture GUI/Bio_11", play.Do("look"));
		play.Do(Back, Piñata);
		string shown = play.Do(PanelButton, "wait 1.2");
		Assert.Contains("prefs currentP = 11", shown);
		Assert.Contains("scene MainGame loaded", shown);
	}

	[Fact]
	public void ALockedPiñataIsDarkAndBuyingItTakesItsPriceAndShowsItsColours() {
		// 60 candies less the price of 50 leave 10; the piñata loses the dark material, its lock
		// goes inactive and buying mode ends.
		Play play = new Play("MainScene", ("isFirstGame", 1), ("Total Candies", 60));
		Assert.Contains("Pinata-Donkey at 320,489 material Materials/DarkMaterial", play.Do("wait 1.2", "look"));
		Assert.NotNull(Play.Find("Lock"));
		Assert.Contains("label \"Price 50\"", play.Do(Piñata, "look"));
		string bought = play.Do(PanelButton, "wait 0.1", "look");
		Assert.Contains("prefs Total Candies = 10", bought);
		Assert.Contains("prefs isPinata1Locked = 0", bought);
		Assert.Contains("Pinata-Donkey at 320,489 material Materials/Pinata-Donkey-COL", bought);
		Assert.False(Play.Find("Lock").activeSelf);
		Assert.False(MainGUI.isBuying);
	}

	[Fact]
	public void BuyingWithTooFewCandiesChangesNothing() {
		// 49 is one short of the price of 50: no preference is written, the Buy button stays and
		// the piñata stays dark.
		Play play = new Play("MainScene", ("isFirstGame", 1), ("Total Candies", 49));
		string refused = play.Do("wait 1.2", Piñata, PanelButton, "look");
		Assert.DoesNotContain("prefs", refused);
		Assert.Contains("button \"Buy\"", refused);
		Assert.Contains("material Materials/DarkMaterial", play.Do(Back, "look"));
	}

	[Theory]
	[InlineData(1, "label \"Price 50\"")]
	[InlineData(0, "texture GUI/Bio_1")]
	public void ThePiñataTappedAsItSlidesOutOpensItsOwnPanel(int locked, string panel) {
		Play play = new Play("MainScene", ("isFirstGame", 1), ("isPinata1Locked", locked));
		Assert.Contains(panel, play.Do("wait 1.2", Left, "wait 0.04", "tap 385 537", "look"));
	}

	[Fact]
	public void TappingTheIdleKidSwapsTheTwo() {
		Play play = new Play("MainScene", ("isFirstGame", 1));
		string swapped = play.Do("wait 1.2", "tap 481 698", "wait 0.1", "look");
		Assert.Contains("prefs children = 1", swapped);
		Assert.Contains("FidencioReady(Clone) at 481,698", swapped);
		Assert.Contains("CarminaIdle(Clone) at 159,698", swapped);
		Assert.Equal(2, Play.Count("Carmina") + Play.Count("Fidencio"));
		Assert.Contains("prefs children = 0", play.Do("tap 481 698", "tap 159 698", "wait 0.1"));
	}
}
