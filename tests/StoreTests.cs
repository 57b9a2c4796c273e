/*
 * Exercises the shop, Game Center and remove-ads buttons on the menu and after a save-me. Game's
 * constructor sets mbStorePaid to false, so a purchase tap only logs its request. Setting the flag
 * to true before a tap makes the same tap deliver its item.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void TheShopSellsLivesOnlyWhenTheStoreIsPaid()
	{
		using Game game = new Game();
		game.Run("tap -1.8 -4", "wait 0.3");
		Assert.Equal("0", game.Text("txtLife"));
		// Unpaid, the lives purchase logs a request with argument 2 and leaves the count at 0;
		// paid, the same tap adds 12.
		game.Run("tap 0 0.7");
		Assert.Contains("platform request: eEXTERNAL_REQ_GET_POWER_UP \"2\"", game.Log.ToString());
		Assert.Equal("0", game.Text("txtLife"));
		Assert.Equal(0, PlayerPrefs.GetInt("LifeCountInt"));
		ExternalInterfaceHandler.Instance.mbStorePaid = true;
		game.Run("tap 0 0.7");
		Assert.Equal("12", game.Text("txtLife"));
		Assert.Equal(12, PlayerPrefs.GetInt("LifeCountInt"));
		game.Run("tap 0 -2.7", "wait 0.3");
		Assert.NotNull(game.Find("PlayBtn(Clone)"));
	}

	[Fact]
	public void LivesBoughtAfterSaveMeLeadBackToIt()
	{
		using Game game = new Game();
		game.TimeUp();
		game.Run("tap 0 -1", "wait 0.6");
		ExternalInterfaceHandler.Instance.mbStorePaid = true;
		// After save-me opens the shop, the paid tap at 0 1.5 buys 5 lives. Closing the shop then
		// returns to the save-me popup instead of ending the run.
		game.Run("tap 0 1.5", "tap 0 -2.7", "wait 0.6");
		Assert.Equal("5", game.Text("txtLife"));
		Assert.NotNull(game.Find("SaveMePop(Clone)"));
	}

	[Fact]
	public void GameCenterIsAskedFor()
	{
		using Game game = new Game();
		game.Run("tap 0 -4");
		Assert.Contains("platform request: SHOW_GAMECENTER_REQUEST", game.Log.ToString());
	}

	[Fact]
	public void RemovingAdsHidesTheButtonOnlyWhenPaid()
	{
		using Game game = new Game();
		game.Run("tap 1.8 -4");
		Assert.Contains("platform request: IN_APP_REQUEST \"1\"", game.Log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("IsAdsRemoved"));
		Assert.NotNull(game.Find("RemoveAdsBtn(Clone)"));
		ExternalInterfaceHandler.Instance.mbStorePaid = true;
		game.Run("tap 1.8 -4");
		Assert.Equal(1, PlayerPrefs.GetInt("IsAdsRemoved"));
		Assert.Null(game.Find("RemoveAdsBtn(Clone)"));
		// A relaunch reads IsAdsRemoved from the kept prefs, so the button stays hidden while the
		// shop button remains.
		game.Relaunch();
		Assert.Null(game.Find("RemoveAdsBtn(Clone)"));
		Assert.NotNull(game.Find("ShopBtn(Clone)"));
	}
}
