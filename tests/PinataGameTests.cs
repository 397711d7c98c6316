/*
 * Plays the piñata game through its countdown, hits, misses, damage stages, win, time-up, pause
 * and tilt, asserting on the returned text, PinataController.hp, Time and the camera. Tests set hp
 * directly to reach thresholds without tapping a hundred times.
 */
using UnityEngine;
using Xunit;

public class PinataGameTests {
	const string Piñata = "tap 320 489", Pause = "tap 600 40", Upper = "tap 320 440", Lower = "tap 320 590";

	/// <summary>
	/// Returns the Donkey piñata's current mesh name, which changes with damage.
	/// </summary>
	static string Mesh() {
		return Play.Find("Pinata-Donkey").GetComponent<MeshFilter>().mesh.name;
	}

	[Fact]
	public void CountdownThenHitsAndMissesAndABreakLeadToTheCandyGame() {
		Play play = new Play("MainGame", ("currentP", 1));
		// Start_3, Start_2 and Start_1 show a second apart, and then the timer draws Numbers_5 and
		// Numbers_9.
		Assert.Contains("Ready at 320,480 material Ready texture GUI/Start_3", play.Do("wait 1.1", "look"));
		Assert.Contains("texture GUI/Start_2", play.Do("wait 1", "look"));
		Assert.Contains("texture GUI/Start_1", play.Do("wait 1", "look"));
		string started = play.Do("wait 1", "look");
		Assert.Contains("texture GUI/Numbers_5 35,55", started);
		Assert.Contains("texture GUI/Numbers_9 70,55", started);
		// A hit vibrates, logs, plays hitEffects, spawns a pinataHit clone and takes hp from 100
		// to 99, drawing Bar_002; a tap off the piñata plays missEffects.
		string hit = play.Do(Piñata, "look");
		Assert.Matches("vibrate\nlog Hit2\nsound hitEffects", hit);
		Assert.Contains("pinataHit(Clone) at 320,489", hit);
		Assert.Contains("texture GUI/Bar_002", hit);
		Assert.Equal(99, PinataController.hp);
		Assert.Contains("sound missEffects", play.Do("tap 100 300"));
		// Key A and then a hit win: Finish plays, multiplier 44 is stored, Victory shows, and 2.1
		// seconds later the candy scene loads.
		string won = play.Do("key A", Piñata, "look");
		Assert.Contains("sound Finish", won);
		Assert.Contains("prefs multiplier = 44", won);
		Assert.Contains("Victory at 320,480 material Victory alpha 0 playing", won);
		Assert.Contains("scene CandyScene loaded", play.Do("wait 2.1"));
	}

	[Fact]
	public void DamageMeshesBarAndBossMusicFollowTheHitPoints() {
		Play play = new Play("MainGame");
		play.Do("wait 4.1");
		// Each hit takes one hp: 51 to 50 gives damage1, Bar_011 and Boss2; from 26, 25 keeps
		// damage1 and 24 gives damage2 and Boss3; from 3, 2 draws Bar_021, 1 keeps damage2 and 0
		// gives damage3 with its particle emitter on.
		PinataController.hp = 51;
		string fifty = play.Do(Piñata, "look");
		Assert.Equal("Donkey-damage1", Mesh());
		Assert.Contains("texture GUI/Bar_011", fifty);
		Assert.Contains("sound Boss2", fifty);
		PinataController.hp = 26;
		play.Do(Piñata);
		Assert.Equal("Donkey-damage1", Mesh());
		string below = play.Do(Piñata, "look");
		Assert.Equal("Donkey-damage2", Mesh());
		Assert.Contains("sound Boss3", below);
		PinataController.hp = 3;
		Assert.Contains("texture GUI/Bar_021", play.Do(Piñata, "look"));
		play.Do(Piñata);
		Assert.Equal("Donkey-damage2", Mesh());
		play.Do(Piñata);
		Assert.Equal("Donkey-damage3", Mesh());
		Assert.True(Play.Find("Pinata-Donkey").transform.FindChild("ParticleEmitter").gameObject.activeSelf);
	}

	[Fact]
	public void ALateWinStoresNoMultiplier() {
		Play play = new Play("MainGame");
		// A win after 52 seconds stores multiplier 0, while the quick win stores 44.
		Assert.Contains("prefs multiplier = 0", play.Do("wait 52", "key A", Piñata));
	}

	[Fact]
	public void TimeUpOpensTheMenuWhoseRetryReloadsAndWhoseExitLeavesWithTheClockRunning() {
		Play play = new Play("MainGame");
		// At 64 seconds TimeUp shows, taps stop hitting and timeScale is 0; Upper reloads the
		// piñata game, and after that run's time is up, Lower leads to the main menu with
		// timeScale back at 1.
		Assert.Contains("TimeUp at 320,480 material TimeUp alpha 0 playing", play.Do("wait 64", "look"));
		Assert.DoesNotContain("sound hitEffects", play.Do(Piñata, "wait 2"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("button \"Retry\"", play.Do("look"));
		Assert.Contains("scene MainGame loaded", play.Do(Upper));
		play.Do("wait 66");
		Assert.Contains("scene MainScene loaded", play.Do(Lower));
		Assert.Contains("button leftGUIStyle", play.Do("wait 1.2", "look"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseButtonAndBackKeyFreezeTheClockUntilResumeAndExitLeaves() {
		Play play = new Play("MainGame");
		// Paused at 10 seconds, Time.time stays near 10.08 for five seconds; Resume lets it pass
		// 11, Escape pauses with timeScale 0, and Lower leaves.
		play.Do("wait 10", Pause, "wait 5");
		Assert.Equal(10.08f, Time.time, 2);
		Assert.Contains("button \"Resume\"", play.Do("look"));
		play.Do(Upper, "wait 1");
		Assert.True(Time.time > 11);
		play.Do("key Escape", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("scene MainScene loaded", play.Do(Lower, "wait 1.1"));
	}

	[Fact]
	public void TiltingMovesTheCameraWithinItsLimits() {
		Play play = new Play("MainGame");
		Transform cam = Camera.main.transform;
		// A tilt of 0.1 leaves the camera at x 0; 0.6 for five seconds reaches the limit 13.48;
		// −0.3 for one second brings it to about 10.48; −0.5 for ten seconds stops at the other
		// limit, −13.48.
		play.Do("tilt 0.1", "wait 1");
		Assert.Equal(0, cam.position.x);
		play.Do("tilt 0.6", "wait 5");
		Assert.Equal(13.48f, cam.position.x, 2);
		play.Do("tilt -0.3", "wait 1");
		Assert.Equal(10.48f, cam.position.x, 1);
		play.Do("tilt -0.5", "wait 10");
		Assert.Equal(-13.48f, cam.position.x, 2);
	}
}
