/*
 * Covers the timed play lock between races, the race HUD, a stuck car's reset, the end-of-race
 * screen and the rank system. A test seeds saved values through Profile, and they take effect on
 * the next Start. It then opens a race with Race or the main menu with Menu and checks
 * preferences, HUD objects and logged output. Get and Near are small helpers for component lookup
 * and vector comparison.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	// Jobs 10-13: the play lock between races, the race HUD, the end of a race and the rank.
	public class RaceTests : GameTest
	{
		// A new player past the tutorial with the saved values given (key, value, ...); the next
		// Start reads them.
		void Profile(params string[] s_KeyValues)
		{
			Start("1_SplashScreen");
			Frames(2);
			SetPref("hFirseL", "2");
			// Steps through the key and value pairs. With an odd count, the i + 1 bound skips the
			// last key, which has no value.
			for (int i = 0; i + 1 < s_KeyValues.Length; i += 2)
			{
				SetPref(s_KeyValues[i], s_KeyValues[i + 1]);
			}
		}

		void Race(string s_Level = "level_1")
		{
			Start(s_Level);
			Frames(2);
		}

		void Menu()
		{
			Start("2_MainMenu");
			Frames(3);
		}

		static T Get<T>(string s_Name) where T : Component
		{
			return Find(s_Name).GetComponent<T>();
		}

		static void Near(Vector3 v_Expected, Vector3 v_Actual)
		{
			// Compares by distance, so any pair within 0.01 units of each other passes, whichever
			// axes differ.
			Assert.True((v_Expected - v_Actual).magnitude < 0.01f, "expected " + v_Expected + ", got " + v_Actual);
		}

		[Fact]
		public void FirstPlayLocksPlayForFiveMinutesAndAnAdUnlocksIt()
		{
			MainMenu();
			// The first play goes straight into level 1. Back at the menu, Play is locked with a
			// 300-second length, and 30 frames later the timer shows one second gone.
			Run("click PlayButton", "click LevelTile1", "click PlayLevelButton");
			Frames(2);
			Assert.Equal("level_1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

			Menu();
			Run("click PlayButton");
			Assert.NotNull(Find("PlayLocked"));
			Assert.Equal("300", Pref("c2IE7YfRTc_1_ot"));
			Frames(30);
			Assert.Equal("0 Hrs 4 Min 59 Sec", TextOf("PlayLockTimer"));

			// Watching the ad clears the lock, counts one ad view and saves 1 under the level's
			// playing key.
			Run("click PlayLockAd");
			Frames(1);
			Assert.Null(Find("PlayLocked"));
			Assert.Equal("1", Pref("42qIVzrCtU_av"));
			Assert.Equal("1", Pref("c2IE7YfRTc_1_playing"));
			NoErrors();
		}

		/// <summary>
		/// The lock length grows with the play count: 300, 3600, 14400 and 86400 seconds, which is
		/// 5 minutes, then 1, 4 and 24 hours. Both the length and the running timer start at that
		/// value.
		/// </summary>
		[Theory]
		[InlineData("1", "300")]
		[InlineData("2", "3600")]
		[InlineData("3", "14400")]
		[InlineData("4", "86400")]
		public void PlayLockLengthGrowsWithThePlayCount(string s_Plays, string s_Seconds)
		{
			Profile("c2IE7YfRTc_1", s_Plays, "c2IE7YfRTc_1_playing", "0");
			Menu();
			Run("click PlayButton");
			Assert.NotNull(Find("PlayLocked"));
			Assert.Equal(s_Seconds, Pref("c2IE7YfRTc_1_ot"));
			Assert.Equal(s_Seconds, Pref("c2IE7YfRTc_1_ot_timer"));
		}

		[Fact]
		public void PlayLockWithLivesNeedsEnoughLives()
		{
			// One play so far, no running lock and no lives seeded. Paying with lives fails, opens
			// the shop and leaves the lock up. With 3 lives the lock clears at a cost of one,
			// leaving 2.
			Profile("c2IE7YfRTc_1", "1", "c2IE7YfRTc_1_playing", "0");
			Menu();
			Run("click PlayButton", "click PlayLockLives");
			Assert.Equal("Not Enough Lives", TextOf("MessageBox2_Title"));
			Assert.NotNull(Find("MainGameShop"));
			Assert.NotNull(Find("PlayLocked"));

			Run("click MessageBox2_Confirm", "click ShopClose");
			SetPref("xT7Ln1VYAt", "3");
			Run("click PlayLockLives");
			Assert.Null(Find("PlayLocked"));
			Assert.Equal("2", Pref("xT7Ln1VYAt"));
			NoErrors();
		}

		[Fact]
		public void PlayLockCountdownRunningOutUnlocksPlay()
		{
			// A running lock with 2 seconds left still shows after 31 frames. By 61 frames it is
			// gone and the active key reads 0.
			Profile("c2IE7YfRTc_1", "1", "c2IE7YfRTc_1_A", "1", "c2IE7YfRTc_1_ot", "300", "c2IE7YfRTc_1_ot_timer", "2");
			Menu();
			Run("click PlayButton");
			Frames(31);
			Assert.NotNull(Find("PlayLocked"));
			Frames(30);
			Assert.Null(Find("PlayLocked"));
			Assert.Equal("0", Pref("c2IE7YfRTc_1_A"));
		}

		[Fact]
		public void RaceHudCountsCoinsRunsTheBoostAndPauses()
		{
			Profile();
			Race();
			// A gold coin shows 1 on the HUD, saves 1 under the race's gold key and disappears
			// from the scene.
			Run("call CustomMainGameManager GoldCoinCollectedWhilePlayingGame GoldCoin1");
			Assert.Equal("1", TextOf("GoldText"));
			Assert.Equal("1", Pref("c2IE7YfRTc_2"));
			Assert.Null(Find("GoldCoin1"));

			// A booster coin moves TopHud down to y -100. Using the boost removes its button and
			// counts the boost. The bar reads about 0.8 after 30 frames and 1 after 160 frames,
			// when TopHud is back at -30.
			Run("call CustomMainGameManager BoosterCoinCollectedWhilePlayingGame BoosterCoin1");
			Assert.Equal(-100f, Get<RectTransform>("TopHud").anchoredPosition.y);
			Run("click BoostButton");
			Assert.Null(Find("BoostButton"));
			Assert.Equal("1", Pref("c2IE7YfRTc_5"));
			Frames(30);
			Assert.InRange(Get<EnergyBar>("BoostBar").valueF, 0.79f, 0.81f);
			Frames(130);
			Assert.Equal(1f, Get<EnergyBar>("BoostBar").valueF);
			Assert.Equal(-30f, Get<RectTransform>("TopHud").anchoredPosition.y);

			// Horizontal follows the given axis value, while Vertical reads 1 without any input.
			Run("axis Horizontal 0.5");
			Frames(1);
			Assert.Equal(0.5f, MoreMountains.HighroadEngine.InputManager.Instance.Horizontal);
			Assert.Equal(1f, MoreMountains.HighroadEngine.InputManager.Instance.Vertical);

			// Pausing sets timeScale to 0, hides the touch controller and shows an interstitial
			// ad. Resuming undoes all three.
			Run("click PauseButton");
			Assert.Equal(0f, Time.timeScale);
			Assert.Null(Find("TouchController"));
			Assert.Contains("[ads] interstitial", Output);
			Run("click ResumeButton");
			Assert.Equal(1f, Time.timeScale);
			Assert.Null(Find("PauseScreen"));
			Assert.NotNull(Find("TouchController"));

			// Escape during a race quits the app.
			Run("key Escape");
			Frames(1);
			Assert.Contains("[app] quit", Output);
			NoErrors();
		}

		[Fact]
		public void StuckCarIsPutBackAtTheLastCheckpointAfterTwoAndAHalfSeconds()
		{
			Profile();
			Start("level_1");
			// With speed held at 0, the car stays at the origin for 70 frames. By 80 frames it has
			// moved, which fits 2.5 seconds at 30 frames a second (75 frames). 40 frames after the
			// move its body is still present.
			Run("set player1 BaseController.Speed 0");
			Frames(70);
			Near(Vector3.zero, Find("player1").transform.position);
			Frames(10);
			// Waypoint 0 wraps to the last checkpoint, turned -90 degrees to face along the track.
			Near(new Vector3(100f, 0f, 0f), Find("player1").transform.position);
			Near(new Vector3(0f, 0f, -1f), Find("player1").transform.forward);
			Frames(40);
			Assert.NotNull(Find("player1_body"));
			NoErrors();
		}

		[Fact]
		public void EndOfRaceCountsTheGoldUpCreditsItOnceAndDoublesIt()
		{
			// Starts from 100 gold, with three booster coins collected and race gold seeded to 40
			// before the race ends. Ending the race saves one star for level 1.
			Profile("y9x6Dz76y7", "100");
			Race();
			Run("call CustomMainGameManager BoosterCoinCollectedWhilePlayingGame BoosterCoin1",
				"call CustomMainGameManager BoosterCoinCollectedWhilePlayingGame BoosterCoin2",
				"call CustomMainGameManager BoosterCoinCollectedWhilePlayingGame BoosterCoin3");
			SetPref("c2IE7YfRTc_2", "40");
			Run("call CustomMainGameManager EndOfLevelGameplayCompleted");
			Assert.NotNull(Find("EndGamePanel"));
			Assert.Equal("1", Pref("level_1"));
			// The gold counts up on screen, showing 10 after 10 frames. The balance is only
			// credited at the end of the count: 140 after 70 frames, not before.
			Frames(10);
			Assert.Equal("10", TextOf("EndGold"));
			Assert.Equal("100", Pref("y9x6Dz76y7"));

			Frames(60);
			Assert.Equal("40", TextOf("EndGold"));
			Assert.Equal("140", Pref("y9x6Dz76y7"));
			Assert.Equal("1", TextOf("EndRankOrbs"));
			Assert.Equal("1", Pref("Tr955ovxQx"));
			Assert.NotNull(Find("EndStar1"));
			Assert.Null(Find("EndStar2"));
			Assert.NotNull(Find("ContinueButton"));

			// Doubling shows 80 and later adds the second 40, taking the balance from 140 to 180.
			Run("click DoubleGoldButton");
			Frames(1);
			Assert.Equal("80", TextOf("EndGold"));
			Assert.Null(Find("DoubleGoldButton"));
			Frames(30);
			Assert.Equal("180", Pref("y9x6Dz76y7"));

			Run("click ContinueButton");
			Frames(3);
			Assert.NotNull(Find("PlayButton"));
			NoErrors();
		}

		[Fact]
		public void ReplayWithFewerStarsKeepsTheLevelsBestAndRevealsThisRace()
		{
			// A one-star replay keeps the saved 3 stars, while the end screen shows only this
			// race's single star.
			Profile("level_1", "3");
			Race();
			Run("call CustomMainGameManager BoosterCoinCollectedWhilePlayingGame BoosterCoin1",
				"call CustomMainGameManager BoosterCoinCollectedWhilePlayingGame BoosterCoin2",
				"call CustomMainGameManager BoosterCoinCollectedWhilePlayingGame BoosterCoin3",
				"call CustomMainGameManager EndOfLevelGameplayCompleted");
			Frames(70);
			Assert.Equal("3", Pref("level_1"));
			Assert.NotNull(Find("EndStar1"));
			Assert.Null(Find("EndStar2"));
			Assert.NotNull(Find("ContinueButton"));
		}

		// One star each for a bonus of exactly 1, 150 gold or more and 3 booster coins or more;
		// the tutorial always saves 3.
		[Theory]
		[InlineData("level_1", "149", "2", "2", "0")]
		[InlineData("level_1", "150", "0", "0", "1")]
		[InlineData("level_1", "0", "3", "0", "1")]
		[InlineData("level_1", "0", "0", "1", "1")]
		[InlineData("level_1", "150", "3", "1", "3")]
		[InlineData("level_tutorial", "0", "0", "0", "3")]
		public void StarsFollowGoldBoosterCoinsAndBonus(string s_Level, string s_Gold, string s_Boosters, string s_Bonus, string s_Stars)
		{
			Profile();
			Race(s_Level);
			SetPref("c2IE7YfRTc_2", s_Gold);
			SetPref("c2IE7YfRTc_4", s_Boosters);
			SetPref("c2IE7YfRTc_7", s_Bonus);
			Run("call CustomMainGameManager EndOfLevelGameplayCompleted");
			Assert.Equal(s_Stars, Pref(s_Level));
		}

		[Fact]
		public void OrbsFromARaceRaiseTheRankWithItsMessageAndFlag()
		{
			// 9 orbs plus the race's 1 makes 10, which reaches rank 1. The message, sound, rank
			// title and next flag appear once the menu loads.
			Profile("Tr955ovxQx", "9");
			Race();
			Run("call CustomMainGameManager EndOfLevelGameplayCompleted");
			Frames(20);
			Assert.Equal("10", Pref("Tr955ovxQx"));
			Run("click ContinueButton");
			Frames(3);
			Assert.Equal("New Rank Achieved!", TextOf("MessageBox_Title"));
			Assert.Contains("[audio] RankSystem: audioclip_RankIncrease", Output);
			Assert.Equal("1", Pref("E1a69L7Qoq"));
			Assert.Equal("RANK 1", TextOf("RankTitle"));
			Assert.Equal("FlagsPack/rank_2", Get<UnityEngine.UI.Image>("RankFlag").sprite.name);
			NoErrors();
		}

		[Fact]
		public void JumpOfMoreThanOneRankIsSilent()
		{
			// 25 orbs put a new player straight at rank 2, and no rank message or sound is shown.
			Profile("Tr955ovxQx", "25");
			Menu();
			Assert.Equal("2", Pref("E1a69L7Qoq"));
			Assert.Equal("RANK 2", TextOf("RankTitle"));
			Assert.Null(Find("MessageBox"));
			Assert.DoesNotContain("audioclip_RankIncrease", Output);
		}

		[Fact]
		public void HigherSavedRankWinsAndSetsTheOrbs()
		{
			// A saved rank 5 outranks 12 orbs, so the orbs are raised to 55 to match it.
			Profile("E1a69L7Qoq", "5", "Tr955ovxQx", "12");
			Menu();
			Assert.Equal("55", Pref("Tr955ovxQx"));
			Assert.Equal("5", Pref("E1a69L7Qoq"));
			Assert.Equal("RANK 5", TextOf("RankTitle"));
			Assert.Null(Find("MessageBox"));
		}

		[Fact]
		public void ReachingTheMaximumRankCongratulates()
		{
			// From rank 89 with 900 orbs, the menu reaches rank 90, the maximum, and shows the
			// congratulation box, the max title, particles and the matching sound.
			Profile("E1a69L7Qoq", "89", "Tr955ovxQx", "900");
			Menu();
			Assert.Equal("**CONGRATULATIONS** MAXIMUM RANK!", TextOf("MessageBox_Title"));
			Assert.Equal("90", Pref("E1a69L7Qoq"));
			Assert.Equal("** MAX RANK **", TextOf("RankTitle"));
			Assert.NotNull(Find("MaxRankParticles"));
			Assert.Contains("[audio] RankSystem: audioclip_MaxRankReached", Output);
			NoErrors();
		}
	}
}
