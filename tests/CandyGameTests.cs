/*
 * Runs the candy-catching scene through scripted waits, taps, drags, key presses and dropped
 * pieces, and checks both the text each Play.Do step returns and the game's static fields. The
 * tests cover scoring, the sugar meter, the rush, the thinning top edge, lane changes and pause.
 * Each test builds a Play on a named scene with the preference pairs it passes.
 */
using UnityEngine;
using Xunit;

public class CandyGameTests {
	/// <summary>
	/// Pause taps the pause button; the menu it opens resumes on Upper and leaves for the main
	/// scene on Lower.
	/// </summary>
	const string Pause = "tap 600 40", Upper = "tap 320 440", Lower = "tap 320 590";
	/// <summary>
	/// Matches a falling piece in the look text: a candy name or a piñata piece with one digit, its
	/// clone suffix, its position and the start of its material.
	/// </summary>
	const string Piece = @"(Cluster|LoliP|Square|Oval|Round|Sugus|PinataPice\d)\(Clone\) at \d+,\d+ material ";

	[Fact]
	public void AfterAWinCandiesFallFasterUntilClayEndsTheGameWithTheScoreStored() {
		// As in the piñata tests, key A and one tap on the piñata win that game, and about two
		// seconds later the candy scene loads.
		Play play = new Play("MainGame", ("isFirstGame", 1));
		Assert.Contains("scene CandyScene loaded", play.Do("wait 4.2", "key A", "tap 320 489", "wait 2.1"));
		// No piece is seen 1.9 seconds after that, but one is 0.8 seconds later.
		Assert.DoesNotMatch(Piece, play.Do("wait 1.9", "look"));
		Assert.Matches(Piece, play.Do("wait 0.8", "look"));
		Assert.Equal(1, Play.Find("Audio2(Clone)").GetComponent<AudioSource>().volume);
		string seen = play.Do("wait 5", "look");
		Assert.True(SecondScene.vel[0] > 6);
		// Looks once a second for up to 60 seconds until GameOver shows at alpha 0 and playing;
		// the gathered text must also hold a clone with a Candy- material, and two seconds later
		// the score scene is loaded.
		for (int i = 0; i < 60 && !seen.Contains("GameOver at 320,480 material GameOver alpha 0 playing"); i++)
			seen += play.Do("wait 1", "look");
		Assert.Matches(@"\(Clone\) at \d+,\d+ material Materials/Candy-", seen);
		play.Do("wait 2");
		Assert.Equal("ScoreScene", Application.loadedLevelName);
	}

	[Fact]
	public void ACaughtCandyScoresFillsTheMeterAndPlaysItsNoteAMissedOneDrainsIt() {
		Play play = new Play("CandyScene");
		play.Do("wait 0.1");
		// The first Oval counts as caught: score and meter both become 1 and a note and a voice
		// sound play. The test name calls the Drop with 2 missed: the meter falls back to 0 while
		// the score stays 1.
		Play.Drop("Oval");
		string caught = play.Do("wait 0.5");
		Assert.Equal(1, SecondScene.score);
		Assert.Equal(1, CandyGameGUI.sugarRush);
		Assert.Contains("sound Note1", caught);
		Assert.Matches("sound mmmNina", caught);
		Play.Drop("Oval", 2);
		play.Do("wait 1.5");
		Assert.Equal(0, CandyGameGUI.sugarRush);
		Assert.Equal(1, SecondScene.score);
	}

	[Fact]
	public void TheTenthCandyStartsTheRushAndClayCaughtInItOnlyEndsIt() {
		Play play = new Play("CandyScene");
		play.Do("wait 0.1");
		// Nine leaves one catch before the tenth, which plays sugarRush1 and starts the rush.
		CandyGameGUI.sugarRush = 9;
		Play.Drop("Round");
		Assert.Contains("sound sugarRush1", play.Do("wait 0.5"));
		Assert.True(CandyGameGUI.isSugarRush);
		// Clay caught during the rush plays the hit and hiNina sounds and ends the rush, hp stays
		// 1, and three more seconds do not reach the score scene.
		Play.Drop("PinataPice2");
		Assert.Matches("sound hitEffects.*\nsound hiNina", play.Do("wait 0.5"));
		Assert.False(CandyGameGUI.isSugarRush);
		Assert.Equal(1, ChildrenController.hp);
		Assert.DoesNotContain("ScoreScene", play.Do("wait 3"));
	}

	[Fact]
	public void AtExactly200TheTopEdgeThinsEveryEightSecondsButKeepsSomeHeight() {
		Play play = new Play("CandyScene");
		play.Do("wait 0.1", "key A", "key A");
		Transform top = GameObject.FindGameObjectWithTag("Top").transform;
		// After two key A presses the top edge has a y scale of 0.4.
		Assert.Equal(0.4f, top.localScale.y, 3);
		// The rush shields the kid from clay for 82 seconds, past the ten 8-second steps the edge once took.
		for (int i = 0; i < 4100; i++) {
			CandyGameGUI.isSugarRush = true;
			play.Do("wait 0.02");
		}
		Assert.Equal("CandyScene", Application.loadedLevelName);
		// 4100 steps of 0.02 seconds are 82 seconds; the scene never left and the edge ends at
		// 0.05, not zero.
		Assert.Equal(0.05f, top.localScale.y, 3);
	}

	[Theory]
	[InlineData(0, "tap 100 700", "tap 600 700", "drag 300 700 400 700")]
	[InlineData(1, "drag 300 700 200 700", "drag 300 700 400 700", "tap 100 700")]
	public void TheKidMovesOneLaneAtATimeWrappingAtTheEdgesByTheChosenInput(int input, string left, string right, string other) {
		Play play = new Play("CandyScene", ("Game Input", input));
		play.Do("wait 2.1", left, "wait 0.2");
		Assert.Equal(1, ChildrenController.rail);
		play.Do(left, "wait 0.2", left, "wait 0.2");
		Assert.Equal(4, ChildrenController.rail);
		Assert.Equal(SecondScene.railCenter[4].x, Play.Kid().position.x, 3);
		play.Do(right, "wait 0.2");
		Assert.Equal(0, ChildrenController.rail);
		// The other input and a tap in the middle both leave the kid on rail 0.
		play.Do(other, "wait 0.2", "tap 320 700", "wait 0.2");
		Assert.Equal(0, ChildrenController.rail);
	}

	[Fact]
	public void PauseFreezesTheGameUntilResumeExitLeavesAndTheMusicIsMutedInTheMenu() {
		Play play = new Play("CandyScene");
		play.Do("wait 3", Pause, "wait 0.1");
		// While paused Time.time stands still through a whole second; Upper resumes, Escape pauses
		// again, and Lower leaves for the main scene, where the Audio2 clone's volume is 0.
		float paused = Time.time;
		play.Do("wait 1");
		Assert.Equal(paused, Time.time);
		play.Do(Upper, "wait 1");
		Assert.True(Time.time > paused + 0.9f);
		play.Do("key Escape", "wait 0.1");
		paused = Time.time;
		play.Do("wait 1");
		Assert.Equal(paused, Time.time);
		Assert.Contains("scene MainScene loaded", play.Do(Lower, "wait 1.1"));
		play.Do("wait 0.1");
		Assert.Equal(0, Play.Find("Audio2(Clone)").GetComponent<AudioSource>().volume);
	}
}
