using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Jobs 16-18: a player coming back after the app was closed, saved data and analytics, and the
	// race scene's own components.
	public class ReturningPlayerTests : GameTest
	{
		// A new player past the tutorial who last opened the app the given time ago, with the saved
		// values given (key, value, ...); the next Start reads them.
		void Profile(TimeSpan closed, params string[] s_KeyValues)
		{
			Start("1_SplashScreen");
			Frames(2);
			SetPref("hFirseL", "2");
			SetPref("s_LastTimeAppWasOpened", (DateTime.Now - closed).ToBinary().ToString());
			for (int i = 0; i + 1 < s_KeyValues.Length; i += 2)
			{
				SetPref(s_KeyValues[i], s_KeyValues[i + 1]);
			}
		}

		void Menu()
		{
			Start("2_MainMenu");
			Frames(3);
		}

		// Sees inactive objects too.
		static GameObject Any(string s_Name)
		{
			return EngineHost.AllObjects.First(go => go.name == s_Name);
		}

		static void Near(Vector3 v_Expected, Vector3 v_Actual)
		{
			Assert.True((v_Expected - v_Actual).magnitude < 0.01f, "expected " + v_Expected + ", got " + v_Actual);
		}

		[Fact]
		public void BuildTimersLoseTheTimeTheAppWasClosedButNotBelowZero()
		{
			Profile(TimeSpan.FromSeconds(300),
				"6xS07VzQuo_1_A", "1", "6xS07VzQuo_1_pid", "com.brilavel.car_1_red", "6xS07VzQuo_1_ot", "1000", "com.brilavel.car_1_red_timer", "1000",
				"6xS07VzQuo_2_A", "1", "6xS07VzQuo_2_pid", "com.brilavel.car_2_red", "6xS07VzQuo_2_ot", "100", "com.brilavel.car_2_red_timer", "100");
			Menu();
			Assert.InRange(float.Parse(Pref("com.brilavel.car_1_red_timer")), 695f, 700.5f);
			Assert.Equal("0", Pref("com.brilavel.car_2_red_timer"));
			NoErrors();
		}

		[Fact]
		public void ClosedTimeComesOffOnceOverSplashMenuRaceAndMenu()
		{
			Profile(TimeSpan.FromSeconds(300), "6xS07VzQuo_1_A", "1", "6xS07VzQuo_1_pid", "com.brilavel.car_1_red",
				"6xS07VzQuo_1_ot", "1000", "com.brilavel.car_1_red_timer", "1000", "c2IE7YfRTc_1_ot_timer", "1000");
			Start();
			Frames(100);
			Assert.Equal("2_MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Run("click PlayButton", "click LevelTile1", "click PlayLevelButton");
			Frames(5);
			Run("call CustomMainGameManager EndOfLevelGameplayCompleted");
			Frames(80);
			Run("click ContinueButton");
			Frames(5);
			Assert.NotNull(Find("PlayButton"));
			Assert.InRange(float.Parse(Pref("com.brilavel.car_1_red_timer")), 690f, 700.5f);
			Assert.InRange(float.Parse(Pref("c2IE7YfRTc_1_ot_timer")), 500f, 700.5f);
			NoErrors();
		}

		// A gift counter is reset only once it is used up (3) and a day has passed.
		[Theory]
		[InlineData(25, "3", "0")]
		[InlineData(23, "3", "3")]
		[InlineData(25, "2", "2")]
		public void FreeGiftCounterResetsAfterADayWhenUsedUp(int n_HoursClosed, string s_Count, string s_Expected)
		{
			Profile(TimeSpan.FromHours(n_HoursClosed), "com.brilavel.free_gold_1", s_Count, "com.brilavel.free_lives_1", s_Count);
			Menu();
			Assert.Equal(s_Expected, Pref("com.brilavel.free_gold_1"));
			Assert.Equal(s_Expected, Pref("com.brilavel.free_lives_1"));
		}

		// The level select's ad and share counters start again each day; within a day three ads
		// use up the ad button.
		[Theory]
		[InlineData(25, "0", "0", true)]
		[InlineData(0, "3", "1", false)]
		public void AdAndShareCountersResetAfterADay(int n_HoursClosed, string s_Ads, string s_Shares, bool b_AdOffered)
		{
			Profile(TimeSpan.FromHours(n_HoursClosed), "42qIVzrCtU_av", "3", "42qIVzrCtU_ss", "1", "42qIVzrCtU_jm", "1",
				"c2IE7YfRTc_1", "1", "c2IE7YfRTc_1_A", "1", "c2IE7YfRTc_1_ot", "300", "c2IE7YfRTc_1_ot_timer", "300");
			Menu();
			Run("click PlayButton");
			Assert.Equal(s_Ads, Pref("42qIVzrCtU_av"));
			Assert.Equal(s_Shares, Pref("42qIVzrCtU_ss"));
			Assert.Equal(b_AdOffered, Any("PlayLockAd").activeSelf);
			Assert.Equal(b_AdOffered, Any("PlayLockShare").activeSelf);
			// A new day also ends a running play lock.
			Assert.Equal(!b_AdOffered, Any("PlayLocked").activeSelf);
		}

		[Fact]
		public void SavedDataDefaultsToZeroSurvivesARestartAndSendsAnalytics()
		{
			Profile(TimeSpan.FromHours(3));
			Assert.Null(Pref("com.brilavel.free_gold_1"));
			Start("level_1");
			Frames(2);
			Run("call CustomMainGameManager GoldCoinCollectedWhilePlayingGame GoldCoin1");
			Assert.Contains("[analytics] App Data: Hours Since Last Opened = 3", Output);

			Menu();
			Assert.Equal("0", Pref("com.brilavel.free_gold_1"));
			Start("2_MainMenu");
			Assert.Equal("1", Pref("c2IE7YfRTc_2"));
			Assert.Equal("0", Pref("com.brilavel.free_gold_1"));
			NoErrors();
		}

		[Fact]
		public void PickupSpinsChaseCameraFollowsAndDebugTextShowsTheLatest()
		{
			Profile(TimeSpan.Zero);
			Start("level_1");
			Frames(1);
			Transform coin = Find("GoldCoin1").transform;
			Vector3 v_Forward = coin.forward;
			Frames(30);
			Near(Quaternion.AngleAxis(250f, Vector3.up) * v_Forward, coin.forward);

			Transform car = Find("player1").transform;
			Assert.True(car.position.z > 10f);
			Near(car.position - car.forward * 4.5f + car.up * 2f, Find("Camera").transform.position);

			Run("call ScreenDebugger DebugLog first line", "call ScreenDebugger DebugLog second line");
			Assert.Equal("second line", TextOf("DebugText"));
			NoErrors();
		}
	}
}
