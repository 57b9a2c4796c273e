/*
 * Launches the game through Game's host and checks the menu on a first launch and what a later
 * launch keeps. Game's constructor clears PlayerPrefs, so the first test sees life counts at zero.
 * The second test writes prefs between construction and Relaunch, so the new host reads them as a
 * returning launch would.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void LaunchShowsTheMainMenu()
	{
		using Game game = new Game();
		game.Run("wait 1");
		foreach (string name in new[] { "PlayBtn(Clone)", "OptionsBtn(Clone)", "ShopBtn(Clone)", "GameCenterBtn(Clone)", "RemoveAdsBtn(Clone)", "GameName(Clone)", "LeftEye", "RightEye" })
		{
			Assert.NotNull(game.Find(name));
		}
		GameObject[] holdTexts = Engine.Objects().FindAll(go => go.name == "HoldTxt(Clone)").ToArray();
		Assert.Equal(2, holdTexts.Length);
		Assert.Equal(Color.black, holdTexts[1].renderer.material.color);
		Assert.Equal(0f, game.Find("BG(Clone)").renderer.material.mainTextureOffset.y);
		Assert.Equal("0", PlayerPrefs.GetString("LifeCount"));
		Assert.Equal(0, PlayerPrefs.GetInt("LifeCountInt"));
		// This request can be found in Log only because Game routes Console output there before
		// the host starts.
		Assert.Contains("E_REQ_MOP_UP_OPEN", game.Log.ToString());
		Assert.True(Camera.mainCamera.audio.isPlaying);
	}

	[Fact]
	public void LaterLaunchKeepsLivesAndMusicOff()
	{
		using Game game = new Game();
		PlayerPrefs.SetInt("LifeCountInt", 3);
		PlayerPrefs.SetInt("Music", 1);
		game.Relaunch();
		Assert.Equal(3, PlayerPrefs.GetInt("LifeCountInt"));
		Assert.False(Camera.mainCamera.audio.isPlaying);
	}
}
