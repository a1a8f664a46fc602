using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
	/// <summary>
	/// Button method names on MM_Manager; the first test expects exactly one onFailure line for
	/// each of these.
	/// </summary>
	static readonly string[] Buttons =
	{
		"removeadsfn", "unlockalllevelsfn", "unlockalcarsfn", "unlockalcars_alllevelsfn", "unlockonetofivefn", "unlocksixtoten",
		"unlockeleventofitteen", "unlocksixteentotweety", "unlocktweetyonetofive", "unlocktweetysixtothirty", "unlocksecondcar",
		"unlockthirdcar", "unlockfourthcar", "unlockfifthcar", "tweetykcoins", "thirtykcoins", "fourtykcoin", "fiftykcoins",
		"sixtykcoins", "Getthirtystars", "Getsixtystars", "Gethundredstars"
	};

	[Fact]
	public void EveryStoreButtonAsksTheStoreWhichAnswersUnpaid()
	{
		Program.Start();
		foreach (string button in Buttons)
		{
			Run("MM_Manager." + button);
		}
		// Both sides are sorted names, and "IAP: purchase " is 14 characters long, so each product
		// must be requested exactly once across all buttons, with none left out and none extra.
		Assert.Equal(Store.products.Select(p => p.name).OrderBy(n => n),
			Output.Split('\n').Where(l => l.StartsWith("IAP: purchase ")).Select(l => l.Substring(14).Trim()).OrderBy(n => n));
		Assert.Equal(Buttons.Length, Said("onFailure"));
		// Keys never written read as 0, so a zero sum is expected when no purchase saved anything.
		Assert.Equal(0, new[] { "Removeads", "levels", "car", "totalcoins", "lives", "firstfive", "unlock1" }.Sum(Pref));
		Assert.Empty(playServicesScript.unlocked);
	}

	[Theory]
	[InlineData("removeadsfn", "Removeads", 1, null)]
	[InlineData("unlockalllevelsfn", "levels", 30, "ACHIEVEMENT_ID_07")]
	[InlineData("unlockalcarsfn", "unlock4", 1, "ACHIEVEMENT_ID_CAR_4")]
	[InlineData("unlockalcars_alllevelsfn", "levels", 30, "ACHIEVEMENT_ID_CAR_4")]
	[InlineData("unlocksixtoten", "secondfive", 1, "ACHIEVEMENT_ID_03")]
	[InlineData("unlocksecondcar", "car", 1, null)]
	[InlineData("unlockthirdcar", "car", 2, "ACHIEVEMENT_ID_CAR_2")]
	[InlineData("unlockfifthcar", "unlock4", 1, "ACHIEVEMENT_ID_CAR_4")]
	[InlineData("Getsixtystars", "lives", 60, "ACHIEVEMENT_ID_13")]
	public void APaidPurchaseGrantsItsProduct(string button, string key, int value, string achievement)
	{
		Program.Start();
		Store.paid = true;
		Run("MM_Manager." + button);
		Assert.Equal(value, Pref(key));
		// Rows with a null achievement expect none of the checked id to be unlocked; the others
		// expect that exact id in the set.
		Assert.Equal(achievement != null, playServicesScript.unlocked.Contains(achievement ?? ""));
	}

	[Fact]
	public void BothUnlockAllCarsProductsOwnEveryVehicle()
	{
		Program.Start();
		Store.paid = true;
		Run("MM_Manager.unlockalcars_alllevelsfn");
		Assert.Equal(new[] { 1, 1, 1, 1, 4, 30 }, new[] { "unlock1", "unlock2", "unlock3", "unlock4", "car", "levels" }.Select(Pref));
		// Ten achievements are expected from this one purchase.
		Assert.Equal(10, playServicesScript.unlocked.Count);
	}

	[Fact]
	public void APaidChunkAndStarsShowAtOnceOnTheMenu()
	{
		// Five stars already saved plus the 30 bought should show as 35.
		PlayerPrefs.SetInt("lives", 5);
		Program.Start();
		Store.paid = true;
		Run("MM_Manager.unlockonetofivefn", "MM_Manager.Getthirtystars");
		// Levels one to five open, and the sixth stays locked.
		Assert.Equal(new[] { true, true, true, true, true, false }, Menu.Levels.Take(6).Select(l => l.GetComponent<Button>().interactable));
		Assert.Equal("35", Menu.totalstars.text);
		Assert.Equal(10, playServicesScript.steps["ACHIEVEMENT_ID_14"]);
	}

	[Fact]
	public void ACoinPackBoughtBeforeAnyLevelCreditsTheCoinsThenThrows()
	{
		Program.Start();
		Store.paid = true;
		Run("MM_Manager.tweetykcoins");
		Assert.Equal(100000, Pref("totalcoins"));
		Assert.Contains("ACHIEVEMENT_ID_08", playServicesScript.unlocked);
		// The handler credits the coins and unlocks the achievement before failing, so acoins is
		// never written.
		Assert.Contains("NullReferenceException in MM_Manager.tweetykcoins", Output);
		Assert.False(PlayerPrefs.HasKey("acoins"));
	}

	[Theory]
	[InlineData("thirtykcoins", 200000, "ACHIEVEMENT_ID_COINS_2")]
	[InlineData("fourtykcoin", 300000, "ACHIEVEMENT_ID_COINS_2")]
	[InlineData("fiftykcoins", 400000, "ACHIEVEMENT_ID_COINS_3")]
	[InlineData("sixtykcoins", 500000, "ACHIEVEMENT_ID_COINS_3")]
	public void ACoinPackAfterALevelCountsTowardsTheCoinAchievements(string button, int coins, string achievement)
	{
		// Playing level 1 and returning Home first lets the coin handler run through to acoins and
		// the leaderboard, unlike the case above.
		Play(1);
		Run("GameManager.inlevelscenebtn Home", "wait 0");
		Store.paid = true;
		Run("MM_Manager." + button);
		Assert.Equal(coins, Pref("totalcoins"));
		Assert.Equal(coins, Pref("acoins"));
		Assert.Equal(coins, playServicesScript.scores["LEADERBOARD_ID_COINS"]);
		Assert.Equal(1, playServicesScript.steps[achievement]);
	}

	[Fact]
	public void CatalogueAndRestoreAnswerThroughTheHandler()
	{
		Program.Start();
		Run("PurchaseHandler.getProducts", "PurchaseHandler.Refresh");
		// The two calls together are expected to print two Product lines per store product.
		Assert.Equal(2 * Store.products.Count, Said("Product: "));
		Assert.Contains("Product: sixtystars price: ", Output);
		Run("PurchaseHandler.Restore");
		// Nothing has been bought yet, so restore reports zero.
		Assert.Contains("onRestoreComplete: restored 0", Output);
		Store.paid = true;
		Run("MM_Manager.removeadsfn", "PurchaseHandler.Restore");
		Assert.Contains("onRestored: removeads", Output);
	}
}
