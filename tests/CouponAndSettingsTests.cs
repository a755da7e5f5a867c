using System;
using System.IO;
using GameServerStandIn;
using Xunit;

namespace Tests
{
	// Jobs 14-15: coupons checked by the server stand-in on a free loopback port, and the settings
	// window with its social links.
	public class CouponAndSettingsTests : GameTest
	{
		readonly GameServer m_Server;
		readonly string s_Settings = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".remote.txt");
		bool b_Stopped;

		public CouponAndSettingsTests()
		{
			// Port 0 makes Start probe for a free loopback port, and the port it really got is
			// read back from m_Server.Port to build both links.
			m_Server = GameServer.Start(0, Path.Combine(AppContext.BaseDirectory, "coupons.txt"));
			File.WriteAllLines(s_Settings, new[]
			{
				"s_CouponCodeServerLink=http://127.0.0.1:" + m_Server.Port + "/coupon",
				"s_MailChipSignupFormLink=http://127.0.0.1:" + m_Server.Port + "/signup",
			});
			// Set in the constructor, before any test starts the game, so the game's first read of
			// remote settings finds these links; the base Dispose clears the variable again.
			Environment.SetEnvironmentVariable("GAME_REMOTE_SETTINGS", s_Settings);
		}

		/// <summary>
		/// The server is stopped first, then the base resets the engine and clears both environment
		/// variables, and only then is the settings file deleted.
		/// </summary>
		public override void Dispose()
		{
			StopServer();
			base.Dispose();
			File.Delete(s_Settings);
		}

		void StopServer()
		{
			// The guard lets a test stop the server early, as the server-down case does, without
			// Dispose stopping it a second time.
			if (!b_Stopped)
			{
				b_Stopped = true;
				m_Server.Stop();
			}
		}

		// Types the code into the settings window's coupon field and claims it; the answer shows
		// on the next frame. The claim button comes back after a second.
		void Claim(string s_Code)
		{
			// An empty code skips typing, so the field stays empty and the claim meets the "Coupon
			// Code Error" case.
			if (s_Code.Length > 0)
			{
				Run("type CouponInput " + s_Code);
			}
			Run("click ClaimButton");
			Frames(2);
		}

		void Settings()
		{
			MainMenu();
			Run("click SettingsButton");
		}

		[Fact]
		public void GoldCouponAddsGoldAndIsRemembered()
		{
			Settings();
			Claim("gold500");
			Assert.Equal("Coupon Code Success!", TextOf("MessageBox_Title"));
			Assert.Equal("500 Gold was added to your account!", TextOf("MessageBox_Message"));
			Assert.Equal("500", Pref("y9x6Dz76y7"));
			Assert.Equal("GOLD500", Pref("G8Lp7o7sR6_1"));
			NoErrors();
		}

		[Fact]
		public void CouponClaimedJustBeforeTheWindowClosesStillPays()
		{
			Settings();
			// The window is closed one frame after the claim, before the answer arrives; two
			// frames later the box still shows and ONCEGOLD's 250 is still paid and remembered.
			Run("type CouponInput ONCEGOLD", "click ClaimButton", "frames 1", "click SettingsClose");
			Frames(2);
			Assert.Equal("Coupon Code Success!", TextOf("MessageBox_Title"));
			Assert.Equal("250", Pref("y9x6Dz76y7"));
			Assert.Equal("ONCEGOLD", Pref("G8Lp7o7sR6_1"));
			NoErrors();
		}

		[Theory]
		[InlineData("", "", false, "Coupon Code Error")]
		[InlineData("GOLD500", "GOLD500", false, "Coupon Code Already Used!")]
		[InlineData("NOSUCHCODE", "", false, "Coupon Does Not Exist!")]
		[InlineData("OLDGOLD", "", false, "Coupon Expired!")]
		[InlineData("GOLD500", "", true, "Connection Error!")]
		public void RefusedCouponShowsItsOwnBoxAndPaysNothing(string s_Code, string s_Remembered, bool b_ServerDown, string s_Title)
		{
			Settings();
			// A code remembered in any slot, here _7, is refused locally as "Coupon Code Already
			// Used!" even though the server would accept it.
			SetPref("G8Lp7o7sR6_7", s_Remembered);
			if (b_ServerDown)
			{
				StopServer();
			}
			Claim(s_Code);
			Assert.Equal(s_Title, TextOf("MessageBox_Title"));
			Assert.Equal("0", Pref("y9x6Dz76y7"));
			Frames(30);
			// The 30 frames give the claim button time to come back, so its text reads CLAIM again
			// after a refusal.
			Assert.Equal("CLAIM", TextOf("ClaimButtonText"));
			NoErrors();
		}

		[Fact]
		public void OnceCouponRedeemedBeforeIsRefusedByTheServer()
		{
			Settings();
			Claim("ONCEGOLD");
			Assert.Equal("250", Pref("y9x6Dz76y7"));
			// Clearing the remembered slot removes the local check, so the second claim reaches
			// the server, whose once-only set answers "Coupon Already Used!", a different title
			// from the local refusal.
			SetPref("G8Lp7o7sR6_1", string.Empty);
			Run("click MessageBox_Confirm");
			Frames(30);
			Claim("ONCEGOLD");
			Assert.Equal("Coupon Already Used!", TextOf("MessageBox_Title"));
			Assert.Equal("250", Pref("y9x6Dz76y7"));
		}

		// Starting from 300 gold, 30 gems, 5 lives, rank 0, 0 orbs and the ad-only flag at 0.
		[Theory]
		[InlineData("GEMS50", "M9uT1sqdY9", "80")]
		[InlineData("LIVES10", "xT7Ln1VYAt", "15")]
		[InlineData("RANKUP1", "E1a69L7Qoq", "1")]
		[InlineData("ORBS20", "Tr955ovxQx", "20")]
		[InlineData("MINUSGOLD100", "y9x6Dz76y7", "200")]
		[InlineData("MINUSGEMS10", "M9uT1sqdY9", "20")]
		[InlineData("MINUSLIVES2", "xT7Ln1VYAt", "3")]
		[InlineData("SETGOLD1000", "y9x6Dz76y7", "1000")]
		[InlineData("SETGEMS100", "M9uT1sqdY9", "100")]
		[InlineData("SETLIVES20", "xT7Ln1VYAt", "20")]
		[InlineData("SETRANK5", "E1a69L7Qoq", "5")]
		[InlineData("SETORBS55", "Tr955ovxQx", "55")]
		[InlineData("RESETDATA", "y9x6Dz76y7", "0")]
		[InlineData("SAVEITEM", "hH119k4Nye", "1")]
		public void EachCouponTypeChangesItsBalance(string s_Code, string s_Key, string s_Value)
		{
			Settings();
			SetPref("y9x6Dz76y7", "300");
			SetPref("M9uT1sqdY9", "30");
			SetPref("xT7Ln1VYAt", "5");
			SetPref("hH119k4Nye", "0");
			// The pref y9x6Dz76y7 shows how the claimed code is stored: "gold500" in the first
			// test is saved as "GOLD500" in slot _1, while these upper-case codes are saved as
			// typed.
			Claim(s_Code);
			Assert.Equal("Coupon Code Success!", TextOf("MessageBox_Title"));
			Assert.Equal(s_Value, Pref(s_Key));
			Assert.Equal(s_Code, Pref("G8Lp7o7sR6_1"));
			NoErrors();
		}

		[Fact]
		public void SetOrbsThenAddOrbsInOneSessionAddsToTheSetAmount()
		{
			Settings();
			Claim("SETORBS55");
			Run("click MessageBox_Confirm");
			Frames(30);
			Claim("ORBS20");
			// SETORBS55 then ORBS20 gives 55 + 20 = 75, so the add builds on the value just set
			// and does not replace it; one more frame later RankTitle reads RANK 7.
			Assert.Equal("75", Pref("Tr955ovxQx"));
			Frames(1);
			Assert.Equal("RANK 7", TextOf("RankTitle"));
			NoErrors();
		}

		[Fact]
		public void TwentyFirstCodePushesTheFirstOutOfMemory()
		{
			Settings();
			for (int i = 1; i <= 20; i++)
			{
				SetPref("G8Lp7o7sR6_" + i, "CODE" + i);
			}
			// Slots _1 to _20 already hold CODE1 to CODE20, so claiming GOLD500 shifts each code
			// down one slot: CODE1 drops out, CODE2 moves to _1, CODE20 to _19, and GOLD500 goes
			// into _20.
			Claim("GOLD500");
			Assert.Equal("500", Pref("y9x6Dz76y7"));
			Assert.Equal("CODE2", Pref("G8Lp7o7sR6_1"));
			Assert.Equal("CODE20", Pref("G8Lp7o7sR6_19"));
			Assert.Equal("GOLD500", Pref("G8Lp7o7sR6_20"));

			Run("click MessageBox_Confirm");
			Frames(30);
			// CODE1 is no longer remembered, so it reaches the server, which has no such code,
			// while CODE2 is still remembered and is refused locally.
			Claim("CODE1");
			Assert.Equal("Coupon Does Not Exist!", TextOf("MessageBox_Title"));
			Run("click MessageBox_Confirm");
			Frames(30);
			Claim("CODE2");
			Assert.Equal("Coupon Code Already Used!", TextOf("MessageBox_Title"));
		}

		[Fact]
		public void SettingsWindowOpensLinksAndCloses()
		{
			Settings();
			Assert.NotNull(Find("SettingsWindow"));
			Run("click FacebookButton");
			// Output holds the console captured by GameTest, where pressing the button prints its
			// link as a "[url]" line.
			Assert.Contains("[url] https://www.facebook.com/BrilaVelInc/", Output);
			Run("click SettingsClose");
			Assert.Null(Find("SettingsWindow"));
			Assert.NotNull(Find("PlayButton"));
			NoErrors();
		}
	}
}
