/*
 * Covers the popups around a run: pause and resume, replay and home, save-me with and without
 * lives, the game-over score, options and the back key. Taps and presses go to fixed screen
 * points. Each test confirms what a point did by the object that appears or disappears next,
 * because the same point, such as 0 -1, acts differently on each popup. Waits of 0.3 or 0.6 s give
 * a popup time to open or close before the next check.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void PauseHoldsTheRunAndResumeGoesOn()
	{
		using Game game = new Game();
		game.StartRun();
		// The tap at 0 4.7 opens the pause popup. While it is up, the background, pattern, ball
		// and timer are recorded and must not move, even under a one-second press.
		game.Run("tap 0 4.7", "wait 0.6");
		Assert.NotNull(game.Find("PausePop(Clone)"));
		Assert.Null(game.Find("PauseBtnItem"));
		float bg = game.Find("BG(Clone)").renderer.material.mainTextureOffset.y;
		float pattern = game.Find("LifePattern(Clone)").transform.position.y;
		string timer = game.Timer();
		game.Run("press 2 0", "wait 1", "release");
		Assert.Equal(bg, game.Find("BG(Clone)").renderer.material.mainTextureOffset.y);
		Assert.Equal(pattern, game.Find("LifePattern(Clone)").transform.position.y);
		Assert.Equal(0f, game.Find("Player(Clone)").transform.position.x);
		Assert.Equal(timer, game.Timer());
		// The tap at 0 1 resumes, after which the pattern descends and the timer advances again.
		game.Run("tap 0 1", "wait 0.6");
		Assert.Null(game.Find("PausePop(Clone)"));
		Assert.NotNull(game.Find("PauseBtnItem"));
		game.Run("wait 1");
		Assert.True(game.Find("LifePattern(Clone)").transform.position.y < pattern);
		Assert.NotEqual(timer, game.Timer());
	}

	[Fact]
	public void ReplayRestartsTheRunAndHomeLeavesIt()
	{
		using Game game = new Game();
		game.StartRun();
		// From the pause popup, the tap at 0 0 restarts the run: the timer reads 0000 and a fresh
		// countdown begins with no pattern yet.
		game.Run("wait 2", "tap 0 4.7", "wait 0.6", "tap 0 0", "wait 0.3");
		Assert.Equal("0000", game.Timer());
		Assert.Equal("countdown_3", game.Texture("CountDown(Clone)"));
		Assert.Null(game.Find("LifePattern(Clone)"));
		game.Run("wait 3.5");
		// Unlike the first run, no instruction object is on view 3.5 s into a replayed run.
		Assert.Null(game.Find("Instruction(Clone)"));
		Assert.NotNull(game.Find("PauseBtnItem"));
		// Home from pause returns to the menu. An empty Timer string means no digit sprites
		// remain, and the screen manager is gone too.
		game.Run("tap 0 4.7", "wait 0.6", "tap 0 -1", "wait 0.3");
		Assert.NotNull(game.Find("PlayBtn(Clone)"));
		Assert.Equal(string.Empty, game.Timer());
		Assert.Null(game.Find("ScreenManager(Clone)"));
	}

	[Fact]
	public void SaveMeSpendsALifeAndTheRunGoesOn()
	{
		using Game game = new Game();
		// Both forms of the life count are seeded with 2, so the spend can be checked in each.
		PlayerPrefs.SetInt("LifeCountInt", 2);
		PlayerPrefs.SetString("LifeCount", "2");
		game.TimeUp();
		// The background speed is forced to 11, and after the save it reads 10.
		game.Find("BGController(Clone)").GetComponent<BGControllerScript>()._fSpeed = 11f;
		Assert.Equal("2", game.Text("txtLife"));
		// The save-me progress bar shrinks over time, so its scale is sampled before and after 0.5
		// s.
		float bar = game.Find("ProgressBarWhite").transform.localScale.x;
		game.Run("wait 0.5");
		Assert.True(game.Find("ProgressBarWhite").transform.localScale.x < bar);
		string timer = game.Timer();
		// Tapping 0 -1 on the save-me popup spends one life and starts a new countdown. The timer
		// holds the run's time until play resumes.
		game.Run("tap 0 -1", "wait 0.3");
		Assert.Equal(1, PlayerPrefs.GetInt("LifeCountInt"));
		Assert.Equal("1", PlayerPrefs.GetString("LifeCount"));
		Assert.Equal(10f, game.Find("BGController(Clone)").GetComponent<BGControllerScript>()._fSpeed, 3);
		Assert.Null(game.Find("SaveMePop(Clone)"));
		Assert.Equal("countdown_3", game.Texture("CountDown(Clone)"));
		Assert.Equal(timer, game.Timer());
		game.Run("wait 3.5");
		Assert.NotNull(game.Find("PauseBtnItem"));
		Assert.NotNull(game.Find("LifePattern(Clone)"));
		Assert.NotEqual(timer, game.Timer());
	}

	[Fact]
	public void PausedAndResumedInTheCountdownTheRunStartsWhenItEnds()
	{
		using Game game = new Game();
		PlayerPrefs.SetInt("LifeCountInt", 1);
		game.TimeUp();
		// With one life, the save starts a countdown. Back during the countdown opens the pause
		// popup, and after resuming, patterns return only once the countdown ends.
		game.Run("tap 0 -1", "back", "wait 0.6");
		Assert.NotNull(game.Find("PausePop(Clone)"));
		game.Run("tap 0 1", "wait 0.6");
		Assert.Null(game.Find("LifePattern(Clone)"));
		game.Run("wait 3");
		Assert.NotNull(game.Find("LifePattern(Clone)"));
	}

	[Fact]
	public void HomeInTheCountdownEndsIt()
	{
		using Game game = new Game();
		PlayerPrefs.SetInt("LifeCountInt", 1);
		game.TimeUp();
		// Here 0 -1 on the pause popup during the countdown goes home, and 3.5 s later neither the
		// countdown nor the patterns have come back.
		game.Run("tap 0 -1", "back", "wait 0.6", "tap 0 -1", "wait 3.5");
		Assert.NotNull(game.Find("PlayBtn(Clone)"));
		Assert.Null(game.Find("CountDown(Clone)"));
		Assert.Null(game.Find("PatternManager(Clone)"));
		Assert.Null(game.Find("PauseBtnItem"));
	}

	[Fact]
	public void SaveMeWithNoLifeOpensTheShopWhoseCloseEndsTheRun()
	{
		using Game game = new Game();
		game.TimeUp();
		// With no lives, because the prefs were cleared, the save tap opens the shop instead;
		// closing it at 0 -2.7 ends the run.
		game.Run("tap 0 -1", "wait 0.6");
		Assert.NotNull(game.Find("BuyPopUp(Clone)"));
		Assert.Equal("0", game.Text("txtLife"));
		game.Run("tap 0 -2.7", "wait 0.6");
		Assert.NotNull(game.Find("GameOverPopUp(Clone)"));
	}

	[Fact]
	public void WhenTheSaveMeBarRunsOutTheRunIsOverAndScored()
	{
		using Game game = new Game();
		// The test expects the run's seconds to replace the seeded best of 5.
		PlayerPrefs.SetInt("BestTime", 5);
		game.TimeUp();
		string timer = game.Timer();
		game.WaitUntil(() => game.Find("GameOverPopUp(Clone)") != null);
		// Timer's last two characters are the seconds. For example, "0012" gives 12, which is
		// stored as BestTime, as "00:12" in BestTimeTxt, and sent as "1_12" in the score request.
		int seconds = int.Parse(timer.Substring(2));
		Assert.Equal(seconds, PlayerPrefs.GetInt("BestTime"));
		Assert.Equal("00:" + timer.Substring(2), PlayerPrefs.GetString("BestTimeTxt"));
		Assert.Contains("platform request: E_REQ_SUBMIT_SCORE \"1_" + seconds + "\"", game.Log.ToString());
		Assert.Equal(string.Empty, game.Timer());
		game.Run("wait 0.3");
		Assert.Contains("eEXTERNAL_REQ_SHOW_AD", game.Log.ToString());
		Assert.Equal("00:" + timer.Substring(2), game.Text("txtBestTime"));
		Assert.Equal("00", game.Text("TxtMin"));
		Assert.Equal(timer.Substring(2), game.Text("TxtSec"));
		// The tap at 1 -1.5 on the game-over popup replays from a new countdown; -1 -1.5 in the
		// next test goes home.
		game.Run("tap 1 -1.5", "wait 0.3");
		Assert.Equal("countdown_3", game.Texture("CountDown(Clone)"));
		Assert.Equal("0000", game.Timer());
	}

	[Fact]
	public void ABestTimeNotBeatenIsKeptAndHomeGoesToTheMenu()
	{
		using Game game = new Game();
		// A best of 600 with the text 10:00 is not beaten, so both stay as seeded.
		PlayerPrefs.SetInt("BestTime", 600);
		PlayerPrefs.SetString("BestTimeTxt", "10:00");
		game.TimeUp();
		game.WaitUntil(() => game.Find("GameOverPopUp(Clone)") != null);
		game.Run("wait 0.3");
		Assert.Equal(600, PlayerPrefs.GetInt("BestTime"));
		Assert.Equal("10:00", game.Text("txtBestTime"));
		game.Run("tap -1 -1.5", "wait 0.3");
		Assert.NotNull(game.Find("PlayBtn(Clone)"));
	}

	[Fact]
	public void OptionsSetMusicAndSfx()
	{
		using Game game = new Game();
		// A press at 1.5 -2.5 on the menu opens options, just as a held press at -1.5 -2.5 starts
		// a run.
		game.Run("press 1.5 -2.5");
		game.WaitUntil(() => game.Find("OptionScreen(Clone)") != null);
		game.Run("release", "wait 0.3");
		Assert.NotNull(game.Find("BtnMusicOn"));
		Assert.Null(game.Find("BtnMusicOff"));
		// A value of 1 for Music or Sfx means off: the music stops and the off buttons show. A
		// second music tap sets 0 and restarts the music.
		game.Run("tap -1 1", "tap 1 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sfx"));
		Assert.False(Camera.mainCamera.audio.isPlaying);
		Assert.Null(game.Find("BtnMusicOn"));
		Assert.NotNull(game.Find("BtnSfxOff"));
		game.Run("tap -1 1");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.True(Camera.mainCamera.audio.isPlaying);
		// Credits open at 0 -0.5 and close back to options at 0 -2; the same point on options
		// returns to the menu.
		game.Run("tap 0 -0.5", "wait 0.6");
		Assert.NotNull(game.Find("CreditsPopUp(Clone)"));
		game.Run("tap 0 -2", "wait 0.6");
		Assert.NotNull(game.Find("OptionScreen(Clone)"));
		game.Run("tap 0 -2", "wait 0.3");
		Assert.NotNull(game.Find("PlayBtn(Clone)"));
		Assert.Null(game.Find("OptionScreen(Clone)"));
	}

	[Fact]
	public void TheBackKeyOnEachScreen()
	{
		using Game game = new Game();
		// Back on the menu logs a quit request. The host is then relaunched, without clearing
		// prefs, so the rest of the test starts from the menu.
		game.Run("back");
		Assert.Contains("E_REQ_LEVEL_ENDED_QUIT", game.Log.ToString());
		game.Relaunch();
		game.StartRun();
		game.Run("back", "wait 0.6");
		Assert.Single(Engine.Objects(), go => go.name == "PausePop(Clone)");
		// A second back while paused must not stack another pause popup; exactly one stays.
		game.Run("back", "wait 0.6");
		Assert.Single(Engine.Objects(), go => go.name == "PausePop(Clone)");
		game.Run("tap 0 -1", "wait 0.3", "press 1.5 -2.5");
		game.WaitUntil(() => game.Find("OptionScreen(Clone)") != null);
		game.Run("release", "back", "wait 0.1");
		Assert.NotNull(game.Find("PlayBtn(Clone)"));
		// Back closes the shop just as it closed options, each time returning to the menu.
		game.Run("tap -1.8 -4", "wait 0.3", "back", "wait 0.1");
		Assert.NotNull(game.Find("PlayBtn(Clone)"));
		Assert.Null(game.Find("BuyPopUp(Clone)"));
	}
}
