// Each scene's objects, laid out and wired as the scene file would hold them: only what the game's
// scripts look up, reference or show. The art is missing, so images and textures carry the names
// of the sprites they would show.
using System;
using System.Reflection;
using MoreMountains.HighroadEngine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Builds the objects each known scene needs; GameHost.Start hands Build to the engine as its
	/// scene builder. Build first calls Common for the objects every scene shares, then adds the
	/// scene's own part: a few objects for the loading and splash scenes, MainMenu for the menu,
	/// and Level for the tutorial and the four levels. MainMenu and Level create labels, pictures
	/// and buttons through small helpers, store them in the scripts' fields and bind button taps to
	/// the scripts' methods. Panels made with Panel carry ModalPanel, which GameHost.Click uses to
	/// stop taps on buttons beneath a shown panel.
	/// </summary>
	public static class SceneLayouts
	{
		/// <summary>
		/// Set by Common on each Build that gets past the name check, and read at the end of
		/// MainMenu once the message boxes and shop zone exist.
		/// </summary>
		static Monetizer s_Monetizer;

		public static void Build(string s_Scene)
		{
			// A scene outside these eight names gets a message and nothing else, not even the
			// common objects.
			if (s_Scene != "0_LoadingScreen" && s_Scene != "1_SplashScreen" && s_Scene != "2_MainMenu" && s_Scene != "level_tutorial"
				&& Array.IndexOf(new[] { "level_1", "level_2", "level_3", "level_4" }, s_Scene) < 0)
			{
				Console.WriteLine("[host] no layout for scene " + s_Scene);
				return;
			}
			// Common runs before the scene's own objects, so the manager it returns already exists
			// for MainMenu, Level and Tutorial to fill in.
			CustomMainGameManager cmgm = Common();
			if (s_Scene == "0_LoadingScreen")
			{
				Label("LoadingText", Obj("LoadingScreen", null), "LOADING...");
				Add<LoadingSceneManager>(Obj("LoadingSceneManager", null));
			}
			else if (s_Scene == "1_SplashScreen")
			{
				SplashScreen splash = Add<SplashScreen>(Obj("SplashScreen", null));
				// FirstLevel names the main menu scene, which Build also lays out.
				splash.FirstLevel = "2_MainMenu";
				Picture("SplashLogo", splash.gameObject).sprite = Resources.Load<Sprite>("splash_logo");
				FaderManager fader = Add<FaderManager>(Obj("FaderManager", null));
				// The fader is a CanvasGroup on a child of the FaderManager object.
				fader.Fader = Add<CanvasGroup>(Obj("Fader", fader.gameObject));
			}
			else if (s_Scene == "2_MainMenu")
			{
				MainMenu(cmgm);
			}
			else
			{
				// Every name left after the checks above is a level; only level_tutorial gets the
				// in-race tutorial overlay.
				Level(cmgm, s_Scene == "level_tutorial");
			}
		}

		// Every scene holds the saved-data helper, the Monetizer and the game manager, in that order.
		static CustomMainGameManager Common()
		{
			Add<DataIO>(Obj("DataIO", null));
			GameObject go_Monetizer = Obj("Monetizer", null);
			// The Monetizer's object gets an AudioSource alongside it, as the manager's object
			// does below.
			Add<AudioSource>(go_Monetizer);
			s_Monetizer = Add<Monetizer>(go_Monetizer);
			GameObject go_Manager = Obj("CustomMainGameManager", null);
			Add<AudioSource>(go_Manager);
			return Add<CustomMainGameManager>(go_Manager);
		}

		static void MainMenu(CustomMainGameManager cmgm)
		{
			// These start as null because the button lambdas below capture the variables, not
			// their values; a tap reads them at that time, after MainMenu has assigned them.
			CustomScript_CustomShopZone zone = null;
			CustomScript_MoveCharacterInMainMenu mover = null;
			CouponSystem coupons = null;

			GameObject go_Base = Obj("MainMenuBase", null);
			// The Play button's object is kept so the character mover can be given it further
			// down.
			GameObject go_Play = Press("PlayButton", go_Base, cmgm.btn_ShowGameAndLevelSelect).gameObject;
			Press("ShopButton", go_Base, cmgm.btn_ShowGameMainShop);
			Press("SettingsButton", go_Base, () => coupons.ShowSettingsWindow());
			GameObject go_Custom = Obj("CustomButtons", go_Base);
			string[] s_Custom = { "PaintShopButton", "RimShopButton" };
			// Slots counts k from 1, so k = 1 makes PaintShopButton, whose tap calls
			// zone.btn_LoadScrollStore(1), and k = 2 makes RimShopButton with 2; each lambda holds
			// its own k.
			GameObject[] go_CustomButtons = Slots(2, k => Press(s_Custom[k - 1], go_Custom, () => zone.btn_LoadScrollStore(k)).gameObject);
			// Each indicator starts hidden, as a child of its custom button.
			GameObject[] go_Indicators = Slots(2, k => Obj(s_Custom[k - 1] + "Indicator", go_CustomButtons[k - 1], false));
			Text[] txt_Indicators = Slots(2, k => Label(s_Custom[k - 1] + "IndicatorValue", go_Indicators[k - 1]));
			// These three arrays are the same instances later stored in the shop zone, so both
			// scripts see one set of objects.
			cmgm.go_BTN_CustomMainButtons = go_CustomButtons;
			cmgm.go_BTN_CustomMainButtons_CustomIndicator = go_Indicators;
			cmgm.go_BTN_CustomMainButtons_CustomIndicatorValue = txt_Indicators;
			// The sale offer and its background start inactive, so Screen and Click skip them and
			// all of their children.
			GameObject go_Sale = Obj("UnlockOffer", go_Base, false);
			GameObject go_SaleBackground = Obj("UnlockBackground", go_Base, false);

			GameObject go_CarButtons = Obj("CharacterButtons", null);
			Press("PreviousCarButton", go_CarButtons, () => mover.MoveCharactersDecrementPosition());
			Press("NextCarButton", go_CarButtons, () => mover.MoveCharactersIncrementPosition());

			// Solid objects have a plain Transform rather than a RectTransform and a world
			// position.
			GameObject go_Mover = Solid("MoveCharacterScriptObject", null, Vector3.zero);
			Add<AudioSource>(go_Mover);
			mover = Add<CustomScript_MoveCharacterInMainMenu>(go_Mover);
			mover.btn_Play = go_Play;
			mover.go_CustomButtonsContainer = go_Custom;
			mover.go_SaleObject = go_Sale;
			mover.go_SaleBackground = go_SaleBackground;
			mover.text_CurrencyAmount = Label("UnlockPrice", go_Sale);
			mover.image_CurrencyImage = Picture("UnlockCurrency", go_Sale);
			mover.image_CurrencyImage.sprite = Resources.Load<Sprite>("icon_gold");
			mover.text_CharacterName = Label("UnlockName", go_Sale);
			mover.btn_UnlockButton = Press("UnlockButton", go_Sale);
			mover.image_SaleBackground = Picture("UnlockSaleTag", go_Sale, false);
			mover.text_SaleText = Label("UnlockSaleText", mover.image_SaleBackground.gameObject);
			// The carousel's stops sit at x = -10, 0 and 10; each car is also created at x = -10,
			// on the start stop.
			mover.h_StartPosition = Solid("StartPosition", go_Mover, new Vector3(-10f, 0f, 0f));
			mover.h_ShowPosition = Solid("ShowPosition", go_Mover, Vector3.zero);
			mover.h_EndPosition = Solid("EndPosition", go_Mover, new Vector3(10f, 0f, 0f));
			// Five cars, Car1 to Car5, each a child of the mover object.
			mover.h_Characters = Slots(5, k => Car(k, go_Mover));

			GameObject go_Rank = Obj("RankSystem", null);
			Add<AudioSource>(go_Rank);
			RankSystem rank = Add<RankSystem>(go_Rank);
			rank.txt_RankTitle = Label("RankTitle", go_Rank);
			rank.eb_MainBar = Add<EnergyBar>(Obj("RankBar", go_Rank));
			rank.img_Flag = Picture("RankFlag", go_Rank);
			rank.particle_MaxRankParticles = Obj("MaxRankParticles", go_Rank, false);

			// The shop zone is an inactive Panel; once shown, Click treats it as covering buttons
			// that come before it and lie outside it.
			GameObject go_Zone = Panel("CustomScript_CustomShopZone", null, false);
			Add<AudioSource>(go_Zone);
			zone = Add<CustomScript_CustomShopZone>(go_Zone);
			zone.go_MainMenuBase_MainMenu = go_Base;
			zone.go_CharacterMovementButtons_MiddleMenu = go_CarButtons;
			zone.go_BTN_CustomMainButtons = go_CustomButtons;
			zone.go_BTN_CustomMainButtons_CustomIndicator = go_Indicators;
			zone.go_BTN_CustomMainButtons_CustomIndicatorValue = txt_Indicators;
			zone.rs_RankSystem = rank;
			zone.gui_Text_TitleObject = Label("ShopZoneTitle", go_Zone);
			zone.cs_ScrollSwipeMenu = Add<CustomScript_ScrollSwipeMenu>(Obj("SwipeMenu", go_Zone));
			// The 15 items get no tap action here and start inactive; the lines below read them
			// back through zone.go_ShopItems, so this array must be filled first.
			zone.go_ShopItems = Slots(15, k => Press("ZoneItem" + k, zone.cs_ScrollSwipeMenu.gameObject, null, false).gameObject);
			// Each entry is the Button that Press put on the same item object.
			zone.go_Buttons = Slots(15, k => zone.go_ShopItems[k - 1].GetComponent<Button>());
			zone.go_ShopImages = Slots(15, k => Picture("ZoneItem" + k + "_Image", zone.go_ShopItems[k - 1]));
			zone.go_ShopGoldImages = Slots(15, k => Picture("ZoneItem" + k + "_Currency", zone.go_ShopItems[k - 1]));
			zone.go_ShopItemPrice = Slots(15, k => Label("ZoneItem" + k + "_Price", zone.go_ShopItems[k - 1]));
			zone.go_ShopItemBuyButtonText = Slots(15, k => Label("ZoneItem" + k + "_BuyText", zone.go_ShopItems[k - 1], "BUY"));
			zone.go_SaleItemBackground = Slots(15, k => Picture("ZoneItem" + k + "_SaleTag", zone.go_ShopItems[k - 1], false));
			zone.go_ShopSaleText = Slots(15, k => Label("ZoneItem" + k + "_SaleText", zone.go_ShopItems[k - 1]));
			zone.go_ShopLockObjects = Slots(15, k => Obj("ZoneItem" + k + "_Lock", zone.go_ShopItems[k - 1], false));
			// Each lock text lies inside its lock object and so shows only while the lock does.
			zone.go_ShopLockObjectsText = Slots(15, k => Label("ZoneItem" + k + "_LockText", zone.go_ShopLockObjects[k - 1]));
			// The build panel is nested in the zone and is itself modal, covering zone buttons
			// drawn before it.
			GameObject go_Build = Panel("BuildPanel", go_Zone, false);
			zone.go_DoingItemUpgrade = go_Build;
			zone.img_BuildingItemProductImage = Picture("BuildItemImage", go_Build, false);
			zone.prg_BuildingItem = Add<EnergyBar>(Obj("BuildBar", go_Build, false));
			zone.txt_DoingItemUpgradeTimer = Label("BuildTimer", go_Build);
			// The lives text is a child of the button it captions, so Label's parent is the
			// button's object.
			zone.txt_BTNCompleteFasterLives = Label("BuildFinishLivesText", Press("BuildFinishLives", go_Build, zone.btn_CompleteWithLives).gameObject);
			zone.go_BTNCompleteFasterAds = Press("BuildFinishAd", go_Build, zone.btn_CompleteWithAdView).gameObject;
			zone.go_BTNCompleteFasterShare = Press("BuildFinishShare", go_Build, zone.btn_CompleteWithShare, false).gameObject;
			zone.go_BTNCompleteFasterEmailList = Press("BuildFinishMailingList", go_Build, zone.btn_OpenMailingListSignupPage).gameObject;
			Press("ShopZoneClose", go_Zone, zone.btn_CloseCustomShopZone);
			// The out parameters write straight into the zone's input and toggle fields.
			zone.go_OverlayEmailList = MailingList("MailingList", go_Zone, zone.btn_CompleteWithJoinMailingList, zone.btn_CloseMailingListSignupPage,
				out zone.input_Name, out zone.input_Email, out zone.checkbox_Consent);

			GameObject go_Levels = Panel("GameAndLevelSelect", null, false);
			GameAndLevelSelect levels = Add<GameAndLevelSelect>(go_Levels);
			levels.rs_RankSystem = rank;
			levels.go_StatsScreen = Obj("StatsScreen", go_Levels);
			// Level tiles sit under StatsScreen; tile k's tap calls btn_LevelSelection(k), e.g.
			// LevelTile3 passes 3.
			levels.go_LevelItems = Slots(4, k => Press("LevelTile" + k, levels.go_StatsScreen, () => levels.btn_LevelSelection(k)).gameObject);
			levels.btn_LevelItems = Slots(4, k => levels.go_LevelItems[k - 1].GetComponent<Button>());
			// Press added an Image to each tile, and that Image becomes the tile's frame.
			levels.img_LevelBGFrame = Slots(4, k => levels.go_LevelItems[k - 1].GetComponent<Image>());
			levels.txt_LevelNames = Slots(4, k => Label("LevelTile" + k + "_Name", levels.go_LevelItems[k - 1]));
			levels.img_LevelImage = Slots(4, k => Picture("LevelTile" + k + "_Image", levels.go_LevelItems[k - 1]));
			levels.img_LevelImageFrame = Slots(4, k => Picture("LevelTile" + k + "_Frame", levels.go_LevelItems[k - 1]));
			levels.img_LevelPlayButtonImage = Slots(4, k => Picture("LevelTile" + k + "_PlayIcon", levels.go_LevelItems[k - 1]));
			levels.img_LevelStarsBG = Slots(4, k => Picture("LevelTile" + k + "_Stars", levels.go_LevelItems[k - 1]));
			// The three stars start hidden under each tile's star background.
			levels.img_LevelStar1 = Slots(4, k => Picture("LevelTile" + k + "_Star1", levels.img_LevelStarsBG[k - 1].gameObject, false));
			levels.img_LevelStar2 = Slots(4, k => Picture("LevelTile" + k + "_Star2", levels.img_LevelStarsBG[k - 1].gameObject, false));
			levels.img_LevelStar3 = Slots(4, k => Picture("LevelTile" + k + "_Star3", levels.img_LevelStarsBG[k - 1].gameObject, false));
			levels.go_LevelLockedItem = Slots(4, k => Obj("LevelTile" + k + "_Locked", levels.go_LevelItems[k - 1], false));
			levels.txt_LockedLevelRankRequired = Slots(4, k => Label("LevelTile" + k + "_LockedRank", levels.go_LevelLockedItem[k - 1]));
			levels.go_LevelLockedGemItems = Slots(4, k => Obj("LevelTile" + k + "_GemUnlock", levels.go_LevelLockedItem[k - 1], false));
			levels.go_LevelLockedGemItemsText = Slots(4, k => Label("LevelTile" + k + "_GemCost", levels.go_LevelLockedGemItems[k - 1]));
			// Index i loads the sprite named for level i + 1, e.g. i = 0 loads img_level_1.
			for (int i = 0; i < 4; i++)
			{
				levels.img_LevelImage[i].sprite = Resources.Load<Sprite>("img_level_" + (i + 1));
			}
			// Made with Obj, not Panel, so it carries no ModalPanel and Click never reports it as
			// covering a button.
			GameObject go_Final = Obj("LevelFinalizationScreen", go_Levels, false);
			levels.go_LevelFinalizationScreen = go_Final;
			levels.bg_level_image_hide_main_selection = Picture("SelectedLevelBackground", go_Final);
			levels.img_level_selected = Picture("SelectedLevelImage", go_Final);
			levels.txt_level_selected_name = Label("SelectedLevelName", go_Final);
			// The play button gets no tap action here.
			levels.btn_PlayLevel = Press("PlayLevelButton", go_Final);
			Press("LevelFinalizationClose", go_Final, levels.btn_CloseLevelFinalizationScreen);
			GameObject go_Lock = Panel("PlayLocked", go_Levels, false);
			levels.go_PlayLocked = go_Lock;
			levels.txt_DoingItemUpgradeTimer = Label("PlayLockTimer", go_Lock);
			levels.prg_BuildingItem = Add<EnergyBar>(Obj("PlayLockBar", go_Lock, false));
			levels.txt_BTNCompleteFasterLives = Label("PlayLockLivesText", Press("PlayLockLives", go_Lock, levels.btn_CompleteWithLives).gameObject);
			levels.go_BTNCompleteFasterAds = Press("PlayLockAd", go_Lock, levels.btn_CompleteWithAdView).gameObject;
			levels.go_BTNCompleteFasterShare = Press("PlayLockShare", go_Lock, levels.btn_CompleteWithShare, false).gameObject;
			levels.go_BTNCompleteFasterEmailList = Press("PlayLockMailingList", go_Lock, levels.btn_OpenMailingListSignupPage).gameObject;
			Press("LevelClose", go_Levels, levels.btn_CloseGameAndLevelSelect);
			levels.go_OverlayEmailList = MailingList("LevelMailingList", go_Levels, levels.btn_CompleteWithJoinMailingList, levels.btn_CloseMailingListSignupPage,
				out levels.input_Name, out levels.input_Email, out levels.checkbox_Consent);
			levels.go_LoadingScreen = Obj("LevelLoadingScreen", go_Levels, false);
			Label("LevelLoadingText", levels.go_LoadingScreen, "LOADING...");
			cmgm.go_GameAndLevelSelect = go_Levels;

			// Assigning coupons here is what the Settings button's lambda at the top reads when
			// tapped.
			GameObject go_Settings = Panel("SettingsWindow", null, false);
			coupons = Add<CouponSystem>(go_Settings);
			coupons.main_game_code = cmgm;
			coupons.input_coupon = Add<InputField>(Obj("CouponInput", go_Settings));
			coupons.btn_ClaimButton = Press("ClaimButton", go_Settings, coupons.btn_CLAIM);
			coupons.txt_ClaimButton = Label("ClaimButtonText", coupons.btn_ClaimButton.gameObject, "CLAIM");
			Press("FacebookButton", go_Settings, coupons.btn_Facebook_Click);
			Press("TwitterButton", go_Settings, coupons.btn_Twitter_Click);
			Press("InstagramButton", go_Settings, coupons.btn_Instagram_Click);
			Press("WebsiteButton", go_Settings, coupons.btn_BrilaVel_Click);
			Press("SettingsClose", go_Settings, coupons.btn_CloseWindow);

			GameObject go_Shop = Panel("MainGameShop", null, false);
			MainGameShop shop = Add<MainGameShop>(go_Shop);
			cmgm.go_MainGameShop = go_Shop;
			cmgm.mgs_MainGameShop = shop;
			string[] s_Tabs = { "gold", "gems", "lives", "items", "gifts" };
			// Tab k passes its name, e.g. k = 1 makes ShopTab_gold, which calls
			// btn_ShowShop("gold"); the Image that Press added is kept for the shop.
			Image[] img_Tabs = Slots(5, k => Press("ShopTab_" + s_Tabs[k - 1], go_Shop, () => cmgm.btn_ShowShop(s_Tabs[k - 1])).GetComponent<Image>());
			shop.img_Button_goldshop = img_Tabs[0];
			shop.img_Button_gemsshop = img_Tabs[1];
			shop.img_Button_livesshop = img_Tabs[2];
			shop.img_Button_itemsshop = img_Tabs[3];
			shop.img_Button_giftshop = img_Tabs[4];
			Press("ShopClose", go_Shop, cmgm.btn_HideShop);
			// The overlay object stays active while only the label's own object is switched off.
			shop.txt_NoItemsAvailableOverlay = Label("NoItemsAvailable", Obj("NoItemsOverlay", go_Shop), "NO ITEMS AVAILABLE");
			shop.txt_NoItemsAvailableOverlay.gameObject.SetActive(false);
			shop.sr_ScrollRect = Add<ScrollRect>(Obj("ShopScroll", go_Shop));
			GameObject go_Panel = Obj("ShopPanelItems", shop.sr_ScrollRect.gameObject);
			// The cast holds because Obj always creates objects with a RectTransform; a Solid
			// object would fail it.
			shop.PanelItems = (RectTransform)go_Panel.transform;
			// Six shop item slots, inactive and without tap actions.
			shop.go_ShopItems = Slots(6, k => Press("ShopItem" + k, go_Panel, null, false).gameObject);
			shop.btn_ShopItems = Slots(6, k => shop.go_ShopItems[k - 1].GetComponent<Button>());
			shop.img_Shop_bgitems = Slots(6, k => shop.go_ShopItems[k - 1].GetComponent<Image>());
			shop.img_Shop_itemimage = Slots(6, k => Picture("ShopItem" + k + "_Image", shop.go_ShopItems[k - 1]));
			shop.txt_Shop_unitstopurchase = Slots(6, k => Label("ShopItem" + k + "_Units", shop.go_ShopItems[k - 1]));
			shop.txt_Shop_itemname = Slots(6, k => Label("ShopItem" + k + "_Name", shop.go_ShopItems[k - 1]));
			shop.img_Shop_itemsavingsbg = Slots(6, k => Picture("ShopItem" + k + "_SaleTag", shop.go_ShopItems[k - 1], false));
			shop.txt_Shop_itemsavingstext = Slots(6, k => Label("ShopItem" + k + "_SaleText", shop.go_ShopItems[k - 1]));
			shop.img_Shop_itemmainpurchasebg = Slots(6, k => Picture("ShopItem" + k + "_PriceTag", shop.go_ShopItems[k - 1]));
			// Price and currency icon are children of the price tag, so they hide with it.
			shop.txt_Shop_itempriceamount = Slots(6, k => Label("ShopItem" + k + "_Price", shop.img_Shop_itemmainpurchasebg[k - 1].gameObject));
			shop.img_Shop_itemcosttype = Slots(6, k => Picture("ShopItem" + k + "_Currency", shop.img_Shop_itemmainpurchasebg[k - 1].gameObject));

			// The main-menu variant: every tutorial step's button finishes the tutorial.
			Tutorial(cmgm, false);

			// The two message boxes are created last among the menu's roots; the first is the
			// primary box for every script below, the second the secondary one.
			CustomMessageBox box = MessageBox("MessageBox");
			CustomMessageBox box2 = MessageBox("MessageBox2");
			s_Monetizer.msgbox_Reference = box;
			s_Monetizer.cs_ShopZone = zone;
			rank.msgbox_Reference = box;
			// The chained assignment sets all four scripts' primary box to the same instance.
			shop.msgbox_Reference = zone.msgbox_Reference = mover.msgbox_Reference = levels.msgbox_Reference = box;
			shop.msgbox_ReferenceSecondary = zone.msgbox_ReferenceSecondary = mover.msgbox_ReferenceSecondary = levels.msgbox_ReferenceSecondary = box2;
		}

		// Car k of the carousel: its body and four wheels, whose textures the paint and rim shops change.
		// The engine moves no child with its parent, so the parts stay at the origin and only the
		// car's own position tells where it stands.
		static GameObject Car(int k, GameObject go_Mover)
		{
			// Car k is created at x = -10, the carousel's start stop.
			GameObject go_Car = Solid("Car" + k, go_Mover, new Vector3(-10f, 0f, 0f));
			// The body renderer's name carries k, e.g. character_color_change_2 for Car2, and each
			// wheel gets a letter too, e.g. character_rim_change_C_2.
			Add<MeshRenderer>(Solid("character_color_change_" + k, go_Car, Vector3.zero));
			foreach (string s_Wheel in new[] { "A", "B", "C", "D" })
			{
				Add<MeshRenderer>(Solid("character_rim_change_" + s_Wheel + "_" + k, go_Car, Vector3.zero));
			}
			return go_Car;
		}

		// The race HUD and end panel, the track, the player's car, the pickups and the camera.
		static void Level(CustomMainGameManager cmgm, bool b_Tutorial)
		{
			GameObject go_Hud = Obj("TopHud", null);
			cmgm.rt_TopHud = (RectTransform)go_Hud.transform;
			// The HUD's anchored position starts 30 units down.
			cmgm.rt_TopHud.anchoredPosition = new Vector2(0f, -30f);
			cmgm.txt_gold_ui = Label("GoldText", go_Hud, "0");
			cmgm.prg_Booster = Add<EnergyBar>(Obj("BoostBar", go_Hud));
			Press("PauseButton", go_Hud, cmgm.btn_Pause);
			// The boost button is a root object, inactive, and its tap calls BoostStarted.
			cmgm.go_BoostButton = Press("BoostButton", null, cmgm.BoostStarted, false).gameObject;
			cmgm.go_GameControllerEasyTouch = Obj("TouchController", null);
			Picture("Joystick", cmgm.go_GameControllerEasyTouch);
			Picture("FireButton", cmgm.go_GameControllerEasyTouch);
			cmgm.go_PauseScreen = Panel("PauseScreen", null, false);
			Press("ResumeButton", cmgm.go_PauseScreen, cmgm.btn_ExitPause);

			RaceManager race = Add<RaceManager>(Obj("RaceManager", null));
			GameObject go_End = Panel("EndGamePanel", null, false);
			// The cast holds because Panel builds its object through Obj.
			race.EndGamePanel = (RectTransform)go_End.transform;
			cmgm.txt_End_GoldCounter = Label("EndGold", go_End, "0");
			cmgm.txt_End_RankCounter = Label("EndRankOrbs", go_End, "0");
			cmgm.go_End_Star1 = Picture("EndStar1", go_End, false).gameObject;
			cmgm.go_End_Star2 = Picture("EndStar2", go_End, false).gameObject;
			cmgm.go_End_Star3 = Picture("EndStar3", go_End, false).gameObject;
			// Only the double-gold button's Image is kept; its tap calls btn_DoubleGoldWithAdView.
			cmgm.btn_End_GoldDouble = Press("DoubleGoldButton", go_End, cmgm.btn_DoubleGoldWithAdView).GetComponent<Image>();
			cmgm.btn_Continue = Press("ContinueButton", go_End, cmgm.OnBackToMainMenuClick).gameObject;

			Vector3[] v_Checkpoints = { new Vector3(0f, 0f, 100f), new Vector3(100f, 0f, 100f), new Vector3(100f, 0f, 0f) };
			// Checkpoint k stands at v_Checkpoints[k - 1] turned 90 * k degrees about y:
			// Checkpoint1 at (0, 0, 100) turned 90, Checkpoint2 at (100, 0, 100) turned 180,
			// Checkpoint3 at (100, 0, 0) turned 270.
			race.Checkpoints = Slots(3, k =>
			{
				GameObject go_Checkpoint = Solid("Checkpoint" + k, null, v_Checkpoints[k - 1]);
				go_Checkpoint.transform.rotation = Quaternion.Euler(0f, 90f * k, 0f);
				return go_Checkpoint.transform;
			});

			GameObject go_Player = Solid("player1", null, Vector3.zero);
			// The player's controller starts with Speed 20.
			Add<BaseController>(go_Player).Speed = 20f;
			GameObject go_Body = Solid("player1_body", go_Player, Vector3.zero);
			// The body and rim objects are told apart by tag.
			go_Body.tag = "character_body";
			Add<MeshRenderer>(go_Body);
			GameObject go_Rim = Solid("player1_rim", go_Player, Vector3.zero);
			go_Rim.tag = "character_rim";
			Add<MeshRenderer>(go_Rim);

			// Five coins in the tutorial, 160 otherwise, spaced 15 apart along z: GoldCoin1 at z =
			// 15, GoldCoin160 at z = 2400.
			for (int k = 1; k <= (b_Tutorial ? 5 : 160); k++)
			{
				Add<RotateObject>(Solid("GoldCoin" + k, null, new Vector3(0f, 1f, 15f * k)));
			}
			for (int k = 1; k <= 3; k++)
			{
				// Booster coins stand at x = 2 and z = 25, 50 and 75.
				Add<RotateObject>(Solid("BoosterCoin" + k, null, new Vector3(2f, 1f, 25f * k)));
			}

			TrackBuildRCamera chase = Add<TrackBuildRCamera>(Solid("Camera", null, Vector3.zero));
			// The camera's target is a non-public field set by reflection; if TrackBuildRCamera
			// has no instance field named target, GetField returns null and SetValue throws.
			typeof(TrackBuildRCamera).GetField("target", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(chase, go_Player.transform);
			Add<InputManager>(Solid("InputManager", null, Vector3.zero));
			ScreenDebugger debugger = Add<ScreenDebugger>(Obj("ScreenDebugger", null));
			debugger.txt_MainText = Label("DebugText", debugger.gameObject);

			if (b_Tutorial)
			{
				// Only the tutorial level gets the in-race overlay, built after every other level
				// object.
				Tutorial(cmgm, true);
			}
		}

		// Six steps; in the race step 1's button goes on to step 2, the others resume the race and
		// the last one finishes the tutorial, while in the main menu the step shown finishes it.
		static void Tutorial(CustomMainGameManager cmgm, bool b_InRace)
		{
			GameObject go_Overlay = Panel("TutorialOverlay", null, false);
			cmgm.go_TutorialOverlay = go_Overlay;
			cmgm.go_TutorialItems = Slots(6, k =>
			{
				// k == 1 is tested first so step 1 does not fall into the resume branch; outside
				// the race every k reaches TutorialsFinished.
				UnityAction action = b_InRace && k == 1 ? () => cmgm.TutorialStep(2) : b_InRace && k < 6 ? cmgm.TutorialResume : cmgm.TutorialsFinished;
				GameObject go_Step = Press("TutorialStep" + k, go_Overlay, action, false).gameObject;
				// Step k's caption reads e.g. "TUTORIAL 3 / 6".
				Label("TutorialStep" + k + "_Text", go_Step, "TUTORIAL " + k + " / 6");
				return go_Step;
			});
		}

		/// <summary>
		/// A hidden modal box whose background Image sits on the panel itself; its confirm and
		/// cancel buttons get no tap action here, and their Images come from Press.
		/// </summary>
		static CustomMessageBox MessageBox(string s_Name)
		{
			GameObject go_Box = Panel(s_Name, null, false);
			CustomMessageBox box = Add<CustomMessageBox>(go_Box);
			box.img_Background = Add<Image>(go_Box);
			box.img_TitleBar = Picture(s_Name + "_TitleBar", go_Box);
			box.txt_Title = Label(s_Name + "_Title", box.img_TitleBar.gameObject);
			box.txt_Message = Label(s_Name + "_Message", go_Box);
			box.txt_DetailMessage = Label(s_Name + "_Detail", go_Box);
			box.img_Item = Picture(s_Name + "_Item", go_Box, false);
			box.txt_Amount = Label(s_Name + "_Amount", go_Box);
			box.img_CurrencyIcon = Picture(s_Name + "_Currency", go_Box, false);
			box.btn_Confirm = Press(s_Name + "_Confirm", go_Box);
			box.img_ConfirmButton = box.btn_Confirm.GetComponent<Image>();
			box.txt_ConfirmCaption = Label(s_Name + "_ConfirmText", box.btn_Confirm.gameObject);
			box.btn_Cancel = Press(s_Name + "_Cancel", go_Box);
			box.img_CancelButton = box.btn_Cancel.GetComponent<Image>();
			box.txt_CancelCaption = Label(s_Name + "_CancelText", box.btn_Cancel.gameObject);
			return box;
		}

		/// <summary>
		/// A hidden modal overlay with name and email inputs, a consent toggle and join and cancel
		/// buttons; the inputs and toggle come back through the out parameters, the overlay as the
		/// result.
		/// </summary>
		static GameObject MailingList(string s_Name, GameObject parent, UnityAction join, UnityAction cancel, out InputField input_Name, out InputField input_Email, out Toggle checkbox_Consent)
		{
			GameObject go_Overlay = Panel(s_Name + "Overlay", parent, false);
			input_Name = Add<InputField>(Obj(s_Name + "Name", go_Overlay));
			input_Email = Add<InputField>(Obj(s_Name + "Email", go_Overlay));
			checkbox_Consent = Add<Toggle>(Obj(s_Name + "Consent", go_Overlay));
			Press(s_Name + "Join", go_Overlay, join);
			Press(s_Name + "Cancel", go_Overlay, cancel);
			return go_Overlay;
		}

		/// <summary>
		/// The object is parented before being switched off; Click and Screen stop their walk at an
		/// object whose activeSelf is false, so hiding one hides its whole subtree from both.
		/// </summary>
		static GameObject Obj(string s_Name, GameObject parent, bool b_Active = true)
		{
			GameObject go = new GameObject(s_Name, typeof(RectTransform));
			if (parent != null)
			{
				go.transform.SetParent(parent.transform);
			}
			go.SetActive(b_Active);
			return go;
		}

		/// <summary>
		/// The world position is set before parenting; the result has a plain Transform, so it
		/// cannot be cast to RectTransform.
		/// </summary>
		static GameObject Solid(string s_Name, GameObject parent, Vector3 v_Position)
		{
			GameObject go = new GameObject(s_Name);
			go.transform.position = v_Position;
			if (parent != null)
			{
				go.transform.SetParent(parent.transform);
			}
			return go;
		}

		static GameObject Panel(string s_Name, GameObject parent, bool b_Active)
		{
			GameObject go = Obj(s_Name, parent, b_Active);
			// ModalPanel is what GameHost.Click looks for when deciding whether a button is
			// covered.
			go.AddComponent<ModalPanel>();
			return go;
		}

		// The scene gives each audio clip field the clip of the same name.
		static T Add<T>(GameObject go) where T : Component
		{
			T component = go.AddComponent<T>();
			// Private clip fields declared in a base class of T are not returned by this lookup
			// and stay unset; fields of any other type are untouched.
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (field.FieldType == typeof(AudioClip))
				{
					field.SetValue(component, new AudioClip(field.Name));
				}
			}
			return component;
		}

		static Text Label(string s_Name, GameObject parent, string s_Text = "")
		{
			// Text defaults to empty when no caption is given.
			Text text = Add<Text>(Obj(s_Name, parent));
			text.text = s_Text;
			return text;
		}

		static Image Picture(string s_Name, GameObject parent, bool b_Active = true)
		{
			return Add<Image>(Obj(s_Name, parent, b_Active));
		}

		static Button Press(string s_Name, GameObject parent, UnityAction action = null, bool b_Active = true)
		{
			GameObject go = Obj(s_Name, parent, b_Active);
			// The Image goes on before the Button, so callers can fetch it with
			// GetComponent<Image>; with a null action the button has no listener.
			Add<Image>(go);
			Button button = Add<Button>(go);
			if (action != null)
			{
				button.onClick.AddListener(action);
			}
			return button;
		}

		/// <summary>
		/// make is called with k = 1 to n_Count and its result stored at index k - 1, e.g. Slots(3,
		/// f) holds f(1), f(2), f(3); a count of 0 gives an empty array.
		/// </summary>
		static T[] Slots<T>(int n_Count, Func<int, T> make)
		{
			T[] items = new T[n_Count];
			for (int i = 0; i < n_Count; i++)
			{
				items[i] = make(i + 1);
			}
			return items;
		}
	}
}
