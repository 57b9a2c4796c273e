/*
 * Drives single runs from the menu through the countdown, steering, hits and time-up. The tests
 * read scene objects, material cutoffs, the timer sprites and the console log. Each test builds
 * its own Game, so PlayerPrefs start cleared, and any pref a test needs is set before the step
 * that reads it. StartRun and TimeUp give most tests their starting point. WaitUntil steps in
 * 0.0167 s frames, so a condition is caught within a frame of becoming true.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	[Fact]
	public void HoldingPlayCountsDownThenRuns()
	{
		using Game game = new Game();
		// Play is held until the countdown object appears, and by then the play button is already
		// gone.
		game.Run("press -1.5 -2.5");
		game.WaitUntil(() => game.Find("CountDown(Clone)") != null);
		Assert.Null(game.Find("PlayBtn(Clone)"));
		Assert.Equal("countdown_3", game.Texture("CountDown(Clone)"));
		// Each 0.8 s step moves the countdown one face on: 3, 2, 1, then GO.
		game.Run("release", "wait 0.8");
		Assert.Equal("countdown_2", game.Texture("CountDown(Clone)"));
		game.Run("wait 0.8");
		Assert.Equal("countdown_1", game.Texture("CountDown(Clone)"));
		game.Run("wait 0.8");
		Assert.Equal("countdown_go", game.Texture("CountDown(Clone)"));
		// At GO the background has not scrolled and there is no pause button; both appear only
		// after the further 0.7 s.
		Assert.Equal(0f, game.Find("BG(Clone)").renderer.material.mainTextureOffset.y);
		Assert.Null(game.Find("PauseBtnItem"));
		game.Run("wait 0.7");
		Assert.NotEqual(0f, game.Find("BG(Clone)").renderer.material.mainTextureOffset.y);
		Assert.NotNull(game.Find("LifeBLACK"));
		Assert.NotNull(game.Find("PauseBtnItem"));
		Assert.NotNull(game.Find("Instruction(Clone)"));
		// Timer sorts the digit sprites by x, so it reads minutes then seconds; 60 s after 0005 it
		// shows 0100.
		Assert.Equal("0000", game.Timer());
		game.Run("wait 5");
		Assert.Equal("0005", game.Timer());
		Assert.Null(game.Find("Instruction(Clone)"));
		game.Run("wait 55");
		Assert.Equal("0100", game.Timer());
		// Lines are trimmed so exact matches work: three countdown beeps, one GO sound and one
		// level-started request.
		string[] log = game.Log.ToString().Split('\n').Select(line => line.Trim()).ToArray();
		Assert.Equal(3, log.Count(line => line == "sound: countdown"));
		Assert.Single(log, "sound: countdown_go");
		Assert.Single(log, "platform request: E_REQ_LEVEL_STARTED \"\"");
	}

	[Fact]
	public void CountdownIsSilentWithSfxOff()
	{
		using Game game = new Game();
		// Sfx set to 1 means sound off, so no log line with the sound prefix may appear.
		PlayerPrefs.SetInt("Sfx", 1);
		game.StartRun();
		Assert.DoesNotContain("sound:", game.Log.ToString());
	}

	[Fact]
	public void TheBallFollowsTheFingerAndGlidesBack()
	{
		using Game game = new Game();
		game.StartRun();
		Transform player = game.Find("Player(Clone)").transform;
		game.Run("press 1 0", "wait 1.5");
		// xUnit rounds both values to one decimal before comparing, so the ball only needs to be
		// near x 1.
		Assert.Equal(1f, player.position.x, 1);
		Assert.Equal(1f, game.Cutoff("Black"));
		Assert.Equal(0f, game.Cutoff("White"));
		Assert.Equal("illusion_black", game.Texture("LeftEye"));
		Assert.Equal("illusion_black", game.Texture("RightEye"));
		float angle = game.Find("LeftEye").transform.eulerAngles.z;
		// Pressed at 3.3 the ball stops between 2.75 and 2.8, short of the finger, and the eyes'
		// angle changes as it moves.
		game.Run("press 3.3 0", "wait 1.5");
		Assert.InRange(player.position.x, 2.75f, 2.8f);
		Assert.NotEqual(angle, game.Find("LeftEye").transform.eulerAngles.z);
		float blackBar = game.Cutoff("LifeBarBlack(Clone)");
		Assert.True(blackBar > 0.5f);
		Assert.Equal(0.49f, game.Cutoff("LifeBarWhite(Clone)"));
		// After release, 0.55 s is enough for the ball to glide from about 2.78 back to exactly 0
		// and for the eyes to return to their plain textures.
		game.Run("release", "wait 0.55");
		Assert.Equal(0f, player.position.x);
		Assert.Equal("eye_black", game.Texture("LeftEye"));
		Assert.Equal("eye_white", game.Texture("RightEye"));
		Assert.Equal(270f, game.Find("LeftEye").transform.eulerAngles.z);
		game.Run("wait 1");
		Assert.True(game.Cutoff("LifeBarBlack(Clone)") < blackBar);
	}

	[Fact]
	public void AFullLifeBarIsTimeUp()
	{
		using Game game = new Game();
		// TimeUp holds the ball at the far left until the save-me popup shows; the life text reads
		// 0 because Game cleared the prefs.
		game.TimeUp();
		Assert.True(game.Cutoff("LifeBarWhite(Clone)") >= 0.86f);
		Assert.Contains("sound: time_up", game.Log.ToString());
		Assert.Equal("0", game.Text("txtLife"));
	}

	[Fact]
	public void OrbsLivesAndObstaclesAreHit()
	{
		using Game game = new Game();
		game.StartRun();
		// Holding at x -1.5 until LifeBLACK is gone collects a life, and both the int and string
		// prefs show it.
		game.Run("press -1.5 0");
		game.WaitUntil(() => game.Find("LifeBLACK") == null);
		Assert.Equal(1, PlayerPrefs.GetInt("LifeCountInt"));
		Assert.Equal("1", PlayerPrefs.GetString("LifeCount"));
		GameObject orb = null;
		game.WaitUntil(() => (orb = game.Find("OrbBLACK")) != null);
		float whiteBar = 0f;
		// The lambda records the white bar on every frame before the orb turns to its blast
		// texture, so whiteBar keeps the last reading before the hit.
		game.WaitUntil(() =>
		{
			bool hit = game.Texture("OrbBLACK") == "blast_white";
			whiteBar = hit ? whiteBar : game.Cutoff("LifeBarWhite(Clone)");
			return hit;
		});
		// The expected value is the pre-hit reading minus 0.1 plus 0.0006; for example, 0.5 gives
		// 0.4006, checked to three decimals.
		Assert.Equal(whiteBar - 0.1f + 0.0006f, game.Cutoff("LifeBarWhite(Clone)"), 3);
		// The blast starts at scale 0.25 and reaches 0.5 after 0.2 s. It is gone 0.1 s later, and
		// the life count is unchanged.
		Assert.Equal(0.25f, orb.transform.localScale.x);
		game.Run("wait 0.2");
		Assert.Equal(0.5f, orb.transform.localScale.x, 3);
		game.Run("wait 0.1");
		Assert.Null(game.Find("OrbBLACK"));
		Assert.Equal(1, PlayerPrefs.GetInt("LifeCountInt"));
		// At x 2.2 the ball hits an obstacle: its collider is disabled, the player is removed and
		// two particle objects replace it.
		game.Run("press 2.2 0");
		game.WaitUntil(() => game.Find("ParticleLeft(Clone)") != null);
		Assert.False(game.Find("Obstacle").collider.enabled);
		Assert.Null(game.Find("Player(Clone)"));
		Assert.NotNull(game.Find("ParticleRight(Clone)"));
		game.Run("release", "wait 0.3");
		Assert.NotNull(game.Find("SaveMePop(Clone)"));
	}

	[Fact]
	public void EachPatternPassedSpeedsTheRunUpWhileACrossingTakesTime()
	{
		using Game game = new Game();
		game.StartRun();
		BGControllerScript bgController = game.Find("BGController(Clone)").GetComponent<BGControllerScript>();
		PatternManagerScript patterns = game.Find("PatternManager(Clone)").GetComponent<PatternManagerScript>();
		// Pattern speed starts at 4.1, and when the first black orb shows, the background speed is
		// 7.5 × 1.1, about 8.25.
		Assert.Equal(4.1f, patterns._fPatternSpeed, 3);
		game.WaitUntil(() => game.Find("OrbBLACK") != null);
		Assert.Equal(7.5f * 1.1f, bgController._fSpeed, 3);
		game.Run("wait 0.1");
		Assert.True(patterns._fPatternSpeed < 4.1f);
		// The background speed is forced to 40 and must still be 40 when an obstacle appears, so
		// reaching it leaves the speed alone.
		bgController._fSpeed = 40f;
		game.WaitUntil(() => game.Find("Obstacle") != null);
		Assert.Equal(40f, bgController._fSpeed);
	}
}
