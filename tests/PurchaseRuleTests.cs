/*
 * Checks the shop's purchase rules one case at a time. Each case seeds gold, gems and ownership
 * with SetPref, then reads the title of the top box, both balances and the ownership key. Other
 * tests check where a box's confirm or cancel leads: on to the shop, to a method on the manager,
 * or only to hiding the box. A build countdown is run out frame by frame, and a sale tag and a box
 * title bar are compared as hex colour strings.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	// The purchase rules the menu and shop jobs rest on: the virtual purchase results, the message
	// box's confirm routing and cancel, the build countdown's completion and the hex colours.
	public class PurchaseRuleTests : GameTest
	{
		const string Gold = "y9x6Dz76y7";
		const string Gems = "M9uT1sqdY9";

		// The title of the box on top, if one shows.
		static string BoxTitle()
		{
			// Checks MessageBox2 before MessageBox and gives null when neither is found. That null
			// lets a test assert that a box has closed.
			return Find("MessageBox2") != null ? TextOf("MessageBox2_Title") : Find("MessageBox") != null ? TextOf("MessageBox_Title") : null;
		}

		/// <summary>
		/// Writes r, g, b and a in that order, two lowercase hex digits each after rounding channel
		/// times 255. For example, a channel of 1 gives 255, written ff, so opaque black reads
		/// #000000ff.
		/// </summary>
		static string Hex(Color c)
		{
			string s_Hex = "#";
			foreach (float f in new[] { c.r, c.g, c.b, c.a })
			{
				s_Hex += ((int)System.Math.Round(f * 255)).ToString("x2");
			}
			return s_Hex;
		}

		/// <summary>
		/// Rows are: the id, gold, gems and ownership before the call, then the box title and the
		/// three values after it. For example, a gold pack with 9 gems is refused, while with 10
		/// gems it turns 0 gold into 500 and 10 gems into 0. A successful car unlock shows no box
		/// at all.
		/// </summary>
		[Theory]
		[InlineData("com.brilavel.no_such_item", "0", "0", false, "No Purchase Made", "0", "0", false)]
		[InlineData("com.brilavel.gems_1", "0", "50", false, "No Purchase Made", "0", "50", false)]
		[InlineData("com.brilavel.character_2", "5000", "0", true, "Item Already Purchased", "5000", "0", true)]
		[InlineData("com.brilavel.lives_1", "199", "0", false, "Not Enough Gold To Buy Item!", "199", "0", false)]
		[InlineData("com.brilavel.gold_1", "0", "9", false, "Not Enough Gems To Buy Item!", "0", "9", false)]
		[InlineData("com.brilavel.gold_1", "0", "10", false, "Gold Added!", "500", "0", false)]
		[InlineData("com.brilavel.character_2", "1000", "0", false, null, "0", "0", true)]
		public void VirtualPurchaseResult(string s_Id, string s_Gold, string s_Gems, bool b_Owned, string s_Title, string s_GoldAfter, string s_GemsAfter, bool b_OwnedAfter)
		{
			MainMenu();
			SetPref(Gold, s_Gold);
			SetPref(Gems, s_Gems);
			SetPref(s_Id, b_Owned ? "1" : "0");
			// The shop is opened first, and then the purchase method is called directly with the
			// id, with no tile involved.
			Run("click ShopButton", "call MainGameShop Button_Click_Purchase_Item_Action " + s_Id);
			Assert.Equal(s_Title, BoxTitle());
			Assert.Equal(s_GoldAfter, Pref(Gold));
			Assert.Equal(s_GemsAfter, Pref(Gems));
			Assert.Equal(b_OwnedAfter, Pref(s_Id) == "1");
			NoErrors();
		}

		[Fact]
		public void ConfirmOnShopScriptBoxHasShopZoneBuyItsItem()
		{
			MainMenu();
			// ZoneItem2 costs 150 and no gold is seeded. The confirm therefore hands the purchase
			// to the shop, which reports the shortfall while staying open; no build starts and the
			// first box is gone.
			Run("click PaintShopButton", "click ZoneItem2");
			Assert.Equal("150", TextOf("MessageBox_Amount"));
			Run("click MessageBox_Confirm");
			Assert.Equal("Not Enough Gold To Buy Item!", TextOf("MessageBox2_Title"));
			Assert.NotNull(Find("MainGameShop"));
			Assert.Null(Find("BuildPanel"));
			Assert.Null(Find("MessageBox"));
			NoErrors();
		}

		[Fact]
		public void ConfirmOnMethodBoxRunsItOnTheManager()
		{
			MainMenu();
			// 20 gems match level 2's gem cost. Confirming spends all of them, sets the
			// force-unlock key to 1 and removes the tile's lock.
			SetPref(Gems, "20");
			Run("set CustomMainGameManager CustomMainGameManager.b_AdOnlyVersion false", "click PlayButton");
			Assert.Equal("20", TextOf("LevelTile2_GemCost"));
			Run("click LevelTile2");
			Assert.Equal("Level Locked!", TextOf("MessageBox2_Title"));
			Run("click MessageBox2_Confirm");
			Assert.Null(Find("MessageBox2"));
			Assert.Equal("0", Pref(Gems));
			Assert.Equal("1", Pref("com.brilavel.level_2_force_unlocked"));
			Assert.Null(Find("LevelTile2_Locked"));
			NoErrors();
		}

		// A confirm whose box names no method, and any cancel, only hide the box.
		[Theory]
		[InlineData("ZoneItem3", "MessageBox2_Confirm", "Rank Locked!")]
		[InlineData("ZoneItem1", "MessageBox_Cancel", "Item Purchase?")]
		public void BoxButtonThatOnlyHides(string s_Tile, string s_Button, string s_Title)
		{
			MainMenu();
			// 1000 gold is enough to buy. An unchanged balance and no BuildPanel therefore show
			// that the button only hid the box.
			SetPref(Gold, "1000");
			Run("click PaintShopButton", "click " + s_Tile);
			Assert.Equal(s_Title, BoxTitle());
			Run("click " + s_Button);
			Frames(1);
			Assert.Null(BoxTitle());
			Assert.Equal("1000", Pref(Gold));
			Assert.Null(Find("BuildPanel"));
			Assert.NotNull(Find("CustomScript_CustomShopZone"));
			Assert.DoesNotContain("[error]", Output);
			NoErrors();
		}

		[Fact]
		public void BuildCountdownReachingZeroAppliesAndSavesPaint()
		{
			MainMenu();
			SetPref(Gold, "100");
			Run("click PaintShopButton", "click ZoneItem1", "click MessageBox_Confirm");
			// Read at 30 frames a second, the build lasts 60 seconds. After 35 frames the timer
			// shows 59 seconds. After 35 + 1710 frames (about 58 seconds) the car is still blue
			// and the panel is still up. After 150 more frames the build is over.
			Frames(35);
			Assert.Equal("0 Hrs 0 Min 59 Sec", TextOf("BuildTimer"));
			Frames(30 * 57);
			Assert.NotNull(Find("BuildPanel"));
			Assert.Equal("Materials/com.brilavel.car_1_blue", Find("character_color_change_1").GetComponent<MeshRenderer>().material.mainTexture.name);

			Frames(150);
			Assert.Null(Find("BuildPanel"));
			Assert.Equal("Materials/com.brilavel.car_1_grey", Find("character_color_change_1").GetComponent<MeshRenderer>().material.mainTexture.name);
			// Completion saves the grey paint id, sets the build-active key back to 0 and plays
			// the completion sound.
			Assert.Equal("com.brilavel.car_1_grey", Pref("6xS07VzQuo_1_1"));
			Assert.Equal("0", Pref("6xS07VzQuo_1_A"));
			Assert.Contains("[audio] CustomScript_CustomShopZone: audioclip_BuildCompleted", Output);
			NoErrors();
		}

		// "#000000" (no alpha) gives an opaque colour; "#d32400ff" and "#57a01aff" read all four bytes.
		[Fact]
		public void HexColoursWithAndWithoutAlpha()
		{
			MainMenu();
			UnityEngine.UI.Image img_SaleTag = Find("MoveCharacterScriptObject").GetComponent<CustomScript_MoveCharacterInMainMenu>().image_SaleBackground;
			Assert.Equal("#000000ff", Hex(img_SaleTag.color));
			Run("click NextCarButton");
			Frames(1);
			Assert.Equal("#d32400ff", Hex(img_SaleTag.color));
			Run("click UnlockButton");
			// Opening the unlock box also sets its title bar to this colour.
			Assert.Equal("#57a01aff", Hex(Find("MessageBox_TitleBar").GetComponent<UnityEngine.UI.Image>().color));
			NoErrors();
		}
	}
}
