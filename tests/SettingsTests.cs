/*
 * Goes from the splash through the menu's settings button and checks the volume sliders, the
 * tutorial pages, the input choice and the reset dialog. Each effect is read from the printed
 * prefs, sound and scene lines.
 */
using UnityEngine;
using Xunit;

public class SettingsTests {
	/// <summary>
	/// Returns the tutorial page path shown after a short wait, or an empty string when no page is
	/// shown.
	/// </summary>
	static string Page(Play play) {
		return System.Text.RegularExpressions.Regex.Match(play.Do("wait 0.1", "look"), @"GUI/Tutorial_\d").Value;
	}

	[Fact]
	public void VolumesPagesInputAndResetFromTheMenusSettingsButton() {
		Play play = new Play("SplashScreen");
		play.Do("tap 320 480", "wait 2.2");
		Assert.Contains("scene SettingsScene loaded", play.Do("tap 580 900", "wait 1.2"));
		// Dragging past the slider's left end stores 0, and dragging back stores 0.38.
		string music = play.Do("wait 1", "drag 300 250 -50 250", "drag 100 250 250 250", "wait 0.1");
		Assert.Contains("prefs musicVolumen = 0\n", music);
		Assert.Contains("prefs musicVolumen = 0.38\n", music);
		Assert.Equal(0.38f, Play.Find("MenuMusic").GetComponent<AudioSource>().volume, 2);
		string fx = play.Do("drag 100 350 300 350");
		Assert.EndsWith("prefs FXVolumen = 0.48\nsound FXSample at 0.48\n", fx);
		Assert.DoesNotContain("musicVolumen", fx);
		play.Do("tap 300 500");
		Assert.Equal("GUI/Tutorial_1", Page(play));
		play.Do("tap 117 480");
		Assert.Equal("GUI/Tutorial_8", Page(play));
		// Back from page 1 gave page 8, and two forward taps from 8 wrap to page 2.
		play.Do("tap 515 480", "tap 515 480");
		Assert.Equal("GUI/Tutorial_2", Page(play));
		play.Do("tap 520 260");
		Assert.Equal("", Page(play));
		Assert.Contains("prefs Game Input = 1", play.Do("tap 420 700", "tap 320 425"));
		Assert.Contains("prefs Game Input = 0", play.Do("tap 420 700", "tap 320 585"));
		// Cancelling the reset writes no prefs, so the music volume stays 0.38.
		Assert.DoesNotContain("prefs", play.Do("tap 140 860", "tap 320 585", "wait 0.1"));
		Assert.Equal(0.38f, PlayerPrefs.GetFloat("musicVolumen", 1), 2);
		Assert.Contains("prefs cleared\nprefs musicVolumen = 1\nprefs FXVolumen = 1", play.Do("tap 140 860", "tap 320 405", "wait 0.1"));
		Assert.Contains("scene MainScene loaded", play.Do("tap 580 880", "wait 1.1"));
	}
}
