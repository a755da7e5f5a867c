/*
 * Drives the tutorial, car carousel, shop tabs, free gifts, paint shop and level select, and
 * checks saved preferences, scene names, shown objects and logged output after each step. Each
 * test opens either a fresh start or the main menu and sends clicks and manager calls through Run.
 * Where a result arrives later, it advances frames before asserting. Each test ends with NoErrors.
 * The four constants are the preference keys that tests seed with SetPref to set a currency
 * balance and read back with Pref.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	// One test for each of the menu and shop jobs (issue 8, jobs 1 to 9).
	public class MenuAndShopTests : GameTest
	{
		const string Gold = "y9x6Dz76y7";
		const string Gems = "M9uT1sqdY9";
		const string Lives = "xT7Ln1VYAt";
		const string Orbs = "Tr955ovxQx";

		static string SceneName()
		{
			return SceneManager.GetActiveScene().name;
		}

		/// <summary>
		/// Gives the name of the main texture on the object's renderer material. The paint tests
		/// compare it with the paint id saved for a car.
		/// </summary>
		static string TextureOf(string s_Name)
		{
			return Find(s_Name).GetComponent<MeshRenderer>().material.mainTexture.name;
		}

		[Fact]
		public void FirstStartWritesProfileAndOpensTutorialThenMenu()
		{
			// A start with no saved profile must reach the tutorial scene within 100 frames,
			// having already written the first profile values with gold at 0.
			Start();
			Frames(100);
			Assert.Equal("level_tutorial", SceneName());
			Assert.Equal("2.1.0", Pref("dsVEah8fei"));
			Assert.Equal("1", Pref("n56W3KmjWi"));
			Assert.Equal("0", Pref(Gold));

			// With this key raised to 2, the next start goes to the main menu, and the value under
			// n56W3KmjWi moves from 1 to 2.
			SetPref("hFirseL", "2");
			Start();
			Frames(100);
			Assert.Equal("2_MainMenu", SceneName());
			Assert.Equal("2", Pref("n56W3KmjWi"));
			NoErrors();
		}

		[Fact]
		public void SecondStartAfterAnOldVersionResetKeepsTheProfile()
		{
			Start();
			Frames(100);
			// Seeding an older value under this key must not wipe the profile. Gold seeded
			// afterwards at 301 survives the following start.
			SetPref("dsVEah8fei", "1.0.0");
			Start();
			Frames(100);
			Assert.Equal("level_tutorial", SceneName());
			SetPref("hFirseL", "2");
			SetPref(Gold, "301");
			Start();
			Frames(100);
			Assert.Equal("2_MainMenu", SceneName());
			Assert.Equal("301", Pref(Gold));
			Assert.Equal("2", Pref("n56W3KmjWi"));
			NoErrors();
		}

		[Fact]
		public void TutorialStepsFollowPickupsAndFinishPaysReward()
		{
			Start("1_SplashScreen");
			Frames(2);
			Start("level_tutorial");
			Frames(2);
			Assert.NotNull(Find("TutorialStep1"));
			// Steps 1 and 2 hold timeScale at 0. The click on step 2 removes the overlay and
			// brings timeScale back to 1.
			Assert.Equal(0f, Time.timeScale);
			Run("click TutorialStep1");
			Assert.NotNull(Find("TutorialStep2"));
			Assert.Equal(0f, Time.timeScale);
			Run("click TutorialStep2");
			Assert.Null(Find("TutorialOverlay"));
			Assert.Equal(1f, Time.timeScale);

			// Steps 3 to 5 each appear only after their own trigger: a booster coin, then a gold
			// coin, then checkpoint 1. Each click closes the current step before the next trigger
			// fires.
			Run("call CustomMainGameManager BoosterCoinCollectedWhilePlayingGame BoosterCoin1");
			Assert.NotNull(Find("TutorialStep3"));
			Run("click TutorialStep3", "call CustomMainGameManager GoldCoinCollectedWhilePlayingGame GoldCoin1");
			Assert.NotNull(Find("TutorialStep4"));
			Run("click TutorialStep4", "call CustomMainGameManager CheckpointHit 1");
			Assert.NotNull(Find("TutorialStep5"));
			// Step 6 needs a few frames after the level ends. At that point the tutorial key still
			// reads 1.
			Run("click TutorialStep5", "call CustomMainGameManager EndOfLevelGameplayCompleted");
			Frames(5);
			Assert.NotNull(Find("TutorialStep6"));
			Assert.Equal("1", Pref("hFirseL"));

			// Balances are read before the last click so that the reward is checked as a
			// difference. For example, 0 gold must become 300, alongside 6 more lives and 10 more
			// orbs.
			int n_Gold = int.Parse(Pref(Gold)), n_Lives = int.Parse(Pref(Lives)), n_Orbs = int.Parse(Pref(Orbs));
			Run("click TutorialStep6");
			Assert.Equal(n_Gold + 300, int.Parse(Pref(Gold)));
			Assert.Equal(n_Lives + 6, int.Parse(Pref(Lives)));
			Assert.Equal(n_Orbs + 10, int.Parse(Pref(Orbs)));
			Assert.Equal("2", Pref("hFirseL"));
			Assert.Null(Find("TutorialOverlay"));
			NoErrors();
		}

		[Fact]
		public void CarouselMovesShownCarSavesChoiceAndShowsLockedCarPrice()
		{
			MainMenu();
			// Car1 sits at the origin. After NextCarButton and one frame, Car2 takes its place and
			// index 1 is saved. Because car 2 is locked, its 1000 price and name show and
			// PlayButton is gone.
			Assert.Equal(Vector3.zero, Find("Car1").transform.position);
			Run("click NextCarButton");
			Frames(1);
			Assert.Equal(Vector3.zero, Find("Car2").transform.position);
			Assert.Equal("1", Pref("5vN7v4MD6p"));
			Assert.Equal("1000", TextOf("UnlockPrice"));
			Assert.Equal("Gold Charger", TextOf("UnlockName"));
			Assert.Null(Find("PlayButton"));

			// Going back saves index 0, drops the unlock offer and brings PlayButton back.
			Run("click PreviousCarButton");
			Frames(1);
			Assert.Equal(Vector3.zero, Find("Car1").transform.position);
			Assert.Equal("0", Pref("5vN7v4MD6p"));
			Assert.Null(Find("UnlockOffer"));
			Assert.NotNull(Find("PlayButton"));
			NoErrors();
		}

		[Fact]
		public void LockedCarNotOnSaleShowsNoSaleTag()
		{
			MainMenu();
			Run("click NextCarButton");
			Frames(1);
			// The second car carries the NEW! sale text. The third car is not on sale, so it has
			// no sale tag object at all.
			Assert.Equal("NEW!", TextOf("UnlockSaleText"));
			Run("click NextCarButton");
			Frames(1);
			Assert.Equal("Horsedamus", TextOf("UnlockName"));
			Assert.Null(Find("UnlockSaleTag"));
			NoErrors();
		}

		/// <summary>
		/// Car 2 costs 1000. With exactly 1000 gold the balance drops to 0 and the ownership key
		/// becomes 1. With 999, one short, nothing is spent, a second box reports the shortfall and
		/// the shop opens on the gold tab.
		/// </summary>
		[Theory]
		[InlineData("1000", "0", "1")]
		[InlineData("999", "999", "0")]
		public void UnlockCarWithGold(string s_Gold, string s_GoldAfter, string s_Owned)
		{
			MainMenu();
			SetPref(Gold, s_Gold);
			Run("click NextCarButton");
			Frames(1);
			Run("click UnlockButton");
			Assert.Equal("Unlock?", TextOf("MessageBox_Title"));
			Run("click MessageBox_Confirm");
			Frames(1);
			Assert.Equal(s_GoldAfter, Pref(Gold));
			Assert.Equal(s_Owned, Pref("com.brilavel.character_2"));
			if (s_Owned == "1")
			{
				Assert.Null(Find("UnlockOffer"));
				Assert.NotNull(Find("PlayButton"));
			}
			else
			{
				Assert.Equal("Not Enough Gold To Buy Item!", TextOf("MessageBox2_Title"));
				Assert.Equal("shop_tab_f", Find("ShopTab_gold").GetComponent<Image>().sprite.name);
			}
			NoErrors();
		}

		/// <summary>
		/// Each row gives the tab, how many tiles it shows and the first tile's name. The gems and
		/// items tabs show none.
		/// </summary>
		[Theory]
		[InlineData("gold", 6, "Gold")]
		[InlineData("gems", 0, null)]
		[InlineData("lives", 6, "Lives")]
		[InlineData("items", 0, null)]
		[InlineData("gifts", 2, "Free Gold")]
		public void MainShopTabShowsItsTiles(string s_Tab, int n_Tiles, string s_FirstName)
		{
			MainMenu();
			Run("click ShopButton", "click ShopTab_" + s_Tab);
			Assert.Equal("shop_tab_f", Find("ShopTab_" + s_Tab).GetComponent<Image>().sprite.name);
			int n_Shown = 0;
			// Counts ShopItem1 to ShopItem6 by presence only, so a tab with more than six tiles
			// would still count as 6.
			for (int k = 1; k <= 6; k++)
			{
				n_Shown += Find("ShopItem" + k) != null ? 1 : 0;
			}
			Assert.Equal(n_Tiles, n_Shown);
			// The empty-tab notice must appear exactly when the count is 0, never next to tiles.
			Assert.Equal(n_Tiles == 0, Find("NoItemsAvailable") != null);
			if (s_FirstName != null)
			{
				Assert.Equal(s_FirstName, TextOf("ShopItem1_Name"));
			}
			Run("click ShopClose");
			Assert.Null(Find("MainGameShop"));
			NoErrors();
		}

		/// <summary>
		/// A gold pack costs 10 gems for 500 gold, and a lives pack costs 200 gold for 3 lives. The
		/// gems pack goes to the store instead, so the 5 gems are left as they were.
		/// </summary>
		[Theory]
		[InlineData("gold", Gems, "10", "0", Gold, "500", "Gold Added!")]
		[InlineData("lives", Gold, "200", "0", Lives, "3", "Lives Added!")]
		[InlineData("gems", Gems, "5", "5", Gems, "5", "No Purchase Made")]
		public void BuyPackThroughConfirmBox(string s_Tab, string s_PayKey, string s_Pay, string s_PayAfter, string s_GetKey, string s_GetAfter, string s_Title)
		{
			MainMenu();
			SetPref(s_PayKey, s_Pay);
			Run("set CustomMainGameManager CustomMainGameManager.b_AdOnlyVersion false");
			Run("click ShopButton", "click ShopTab_" + s_Tab, "click ShopItem1");
			Assert.Equal("Item Purchase?", TextOf("MessageBox_Title"));
			Run("click MessageBox_Confirm");
			Assert.Equal(s_Title, TextOf("MessageBox_Title"));
			Assert.Equal(s_PayAfter, Pref(s_PayKey));
			Assert.Equal(s_GetAfter, Pref(s_GetKey));
			// Only the gems row writes the unpaid store line to the log.
			Assert.Equal(s_Tab == "gems", Output.Contains("[store] purchase com.brilavel.gems_1: unpaid"));
			NoErrors();
		}

		[Fact]
		public void FreeGiftPaysAfterVideoThreeTimesADay()
		{
			MainMenu();
			Run("click ShopButton", "click ShopTab_gifts");
			// Each round checks that the reward lands one frame after the confirm. In round 2, for
			// example, gold still reads 100 right after the click and 200 one frame later.
			for (int n = 1; n <= 3; n++)
			{
				Run("click ShopItem1");
				Assert.Equal("Watch Ad?", TextOf("MessageBox_Title"));
				Run("click MessageBox_Confirm");
				Assert.Equal((100 * (n - 1)).ToString(), Pref(Gold));
				Frames(1);
				Assert.Equal((100 * n).ToString(), Pref(Gold));
				Assert.Equal("Gold Added!", TextOf("MessageBox_Title"));
				Run("click MessageBox_Confirm");
			}
			Assert.Contains("[audio] Monetizer: audioclip_RewardedVideo", Output);

			// A fourth try is refused and gold stays at 300. The log holds exactly three
			// rewarded-video lines, counted as the number of Split pieces minus one.
			Run("click ShopItem1");
			Assert.Equal("MAXIMUM DAILY AD VIEWS REACHED", TextOf("MessageBox_Title"));
			Run("click MessageBox_Confirm");
			Frames(1);
			Assert.Equal("300", Pref(Gold));
			Assert.Equal(3, Output.Split("[ads] rewarded video").Length - 1);
			NoErrors();
		}

		[Fact]
		public void PaintBuildFinishedWithLivesPaintsCarAndKeepsIt()
		{
			MainMenu();
			// With 100 gold, buying ZoneItem1 spends all of it and opens BuildPanel.
			SetPref(Gold, "100");
			SetPref(Lives, "1");
			Run("click PaintShopButton");
			Frames(1);
			Run("click ZoneItem1", "click MessageBox_Confirm");
			Assert.NotNull(Find("BuildPanel"));
			Assert.Equal("0", Pref(Gold));
			SetPref(Gold, "100");
			// While BuildPanel is up, a click on ZoneItem2 is blocked by the panel and opens no
			// box, even with gold topped up again.
			Run("click ZoneItem2");
			Assert.Contains("[host] ZoneItem2 is covered by BuildPanel", Output);
			Assert.Null(Find("MessageBox"));

			// Finishing the build with lives spends the single life, closes the panel, puts the
			// grey texture on car 1 and saves its id. Reloading the menu must read that id back.
			Run("click BuildFinishLives");
			Frames(1);
			Assert.Null(Find("BuildPanel"));
			Assert.Equal("0", Pref(Lives));
			Assert.Equal("Materials/com.brilavel.car_1_grey", TextureOf("character_color_change_1"));
			Assert.Equal("com.brilavel.car_1_grey", Pref("6xS07VzQuo_1_1"));

			Start("2_MainMenu");
			Frames(3);
			Assert.Equal("Materials/com.brilavel.car_1_grey", TextureOf("character_color_change_1"));
			NoErrors();
		}

		[Fact]
		public void LevelSelectLocksByRankShowsStarsAndPlaysLevel()
		{
			MainMenu();
			// With 2 stars saved, level 1 is open and shows star 2 but not star 3. Level 2 shows a
			// rank-2 lock and offers no gem unlock.
			SetPref("level_1", "2");
			Run("click PlayButton");
			Assert.Null(Find("LevelTile1_Locked"));
			Assert.NotNull(Find("LevelTile1_Star2"));
			Assert.Null(Find("LevelTile1_Star3"));
			Assert.Equal("RANK\n2", TextOf("LevelTile2_LockedRank"));
			Assert.Null(Find("LevelTile2_GemUnlock"));

			// Playing level 1 saves 1 under its play-count key and logs one game play to
			// analytics.
			Run("click LevelTile1");
			Assert.Equal("Green Hills", TextOf("SelectedLevelName"));
			Run("click PlayLevelButton");
			Assert.Equal("level_1", SceneName());
			Assert.Equal("1", Pref("c2IE7YfRTc_1"));
			Assert.Contains("[analytics] App Data: Total Game Plays = 1", Output);
			NoErrors();
		}
	}
}
