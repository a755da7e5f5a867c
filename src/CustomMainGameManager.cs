/*
 * Runs as the game controller in each scene. It pauses and resumes play through Time.timeScale for
 * tutorial steps and the pause screen, spends gems to unlock a level's ranked roads, and pays out
 * after a rewarded video or an in-app purchase. Start runs first in each scene: it writes fixed
 * settings to the Monetizer and DataIO singletons, attaches the two reward handlers to Monetizer
 * events, and then branches on the active scene name. Rewarded-video payouts depend on shared
 * fields: b_RewardedVideo_CustomMainGameManager marks a request from this manager, b_DoubleGold
 * picks the double-gold payout, and s_VirtualItemIDToPurchase names the product whose data row is
 * read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using MoreMountains.Tools;
using MoreMountains.HighroadEngine;
using DarkTonic.MasterAudio;

//Main Game Controller References -----------------------------------------
public partial class CustomMainGameManager : MonoBehaviour {
    //Refrences___________________________________________________________
    //Version
    public string s_VersionCode = null;

    //Tutorial stuff
    public GameObject go_TutorialOverlay;
    /// <summary>
    /// Indexed from zero, while TutorialStep takes one-based step IDs and shows element n - 1.
    /// </summary>
    public GameObject[] go_TutorialItems;
    public AudioClip audioclip_TutorialShow = null;
    public bool b_TutorialShown_3 = false;
    public bool b_TutorialShown_4 = false;
    public bool b_TutorialShown_5 = false;

    //HUD in game script references and variables
    public RectTransform rt_TopHud;
    public UnityEngine.UI.Text txt_gold_ui;

    //Old Boost stuff
    public GameObject go_BoostButton = null;
    public int n_BoostFrameCounter = 0;
    public int n_BoostCounter = 0;
    public int n_ProgressCounter = 0;
    public bool b_DoingBoost = false;
    public int n_TotalBoostTime = 0;
    public EnergyBar prg_Booster;

    //Start Screen script and veriables for rewarded video
    public MoreMountains.HighroadEngine.StartScreen start_screen;
    public bool b_RewardedVideo_GameAndLevelSelect = false;
    public bool b_RewardedVideo_CustomShopZone = false;
    /// <summary>
    /// btn_DoubleGoldWithAdView sets this flag and clears the other two before it asks for a video.
    /// RewardPlayerAfterWatchingRewardedVideo pays out only while this flag is true, and then
    /// clears all three.
    /// </summary>
    public bool b_RewardedVideo_CustomMainGameManager = false;

    //Frame counter
    public int n_FrameCounter = 0;

    //Shop and Level View Mode Screens / Game and Level Select
    public GameObject go_MainGameShop = null;
    public GameObject go_GameAndLevelSelect = null;

    //Ad Only Version
    public bool b_AdOnlyVersion = false;

    //Sounds and Audio
    public AudioClip audioclip_BoostCoinCollected = null;
    public AudioClip audioclip_GoldCoinCollected = null;
    public AudioClip audioclip_CloseWindow = null;
    public AudioClip audioclip_ClickSound = null;

    public MainGameShop mgs_MainGameShop;
    /// <summary>
    /// Product ID used to look up the Monetizer data row in ForceRankUnlockOfLevel and in the
    /// rewarded-video payout. It must hold a valid ID before either of them runs.
    /// </summary>
    public string s_VirtualItemIDToPurchase = null;

    //Custom Main Buttons for instance to view Shop or View Game and Level Select UI
    public GameObject[] go_BTN_CustomMainButtons;
    public GameObject[] go_BTN_CustomMainButtons_CustomIndicator;
    public UnityEngine.UI.Text[] go_BTN_CustomMainButtons_CustomIndicatorValue;

    //Character Change on Start Reason
    public int n_TotalCharactersInGame = 0;
    public bool b_FlashCharacter_RessurectionAfterKilled = false;
    public bool b_ObjectVisibility = false;
    public int n_FlashCounter = 0;
    public GameObject go_Player1_Obj = null;

    //Slow speed at the start of the level
    public int n_CounterForSlowSpeed = 0;

    //Game Name for server
    public string sGameNameForServer = null;

    //End of Level Screen Config & Variables
    //--------------------------------------
    public bool b_StartEndOfLevelScreenFinalization = false; //will start a counter on update and do actions on end of level screen shows
    /// <summary>
    /// Reset to zero, along with the other end-of-level fields, when a level_ scene starts.
    /// </summary>
    public int n_EndOfLevelFrameCounter = 0;
    public int n_EndOfLevelStep = 0;
    //Counters for gold and rank orbs
    public int n_GoldCountUp = 0;
    //Booleans for when counting is finished
    public bool b_End_GoldCountUp = false;
    public bool b_End_CountRankOrbsUp = false;
    public bool b_End_ShowStarsAndContinueButton = false;
    //Counting binary sound sfx
    public AudioClip audioclip_GoldCollectionHigh = null;
    public AudioClip audioclip_GoldCollectionMedium = null;
    public AudioClip audioclip_GoldCollectionSlow = null;

    /// <summary>
    /// Disabled by btn_Pause, and re-enabled by btn_ExitPause and at level start, so touch controls
    /// are off while the pause screen shows.
    /// </summary>
    public GameObject go_GameControllerEasyTouch;
    //Text Fields
    public UnityEngine.UI.Text txt_End_GoldCounter;
    public UnityEngine.UI.Text txt_End_RankCounter;
    public GameObject go_End_Star1;
    public GameObject go_End_Star2;
    public GameObject go_End_Star3;
    /// <summary>
    /// Hidden after either double-gold path pays out.
    /// </summary>
    public UnityEngine.UI.Image btn_End_GoldDouble;

    //Fade off color
    public float f_ColorFade = 0f;
    public float f_FadeDirection = 1;
    public GameObject btn_Continue;

    //stars counter
    public int n_End_StarsCounter = 0;
    public AudioClip audioclip_Star1;
    public AudioClip audioclip_Star2;
    public AudioClip audioclip_Star3;

    public GameObject go_PauseScreen;
    /// <summary>
    /// Set by the double-gold button so the rewarded-video handler doubles the race gold instead of
    /// granting a product. Cleared at level start.
    /// </summary>
    public bool b_DoubleGold = false;


    //Functions___________________________________________________________

    //Tutorial
    public void TutorialStep(int n_StepID)
    {

        // Freezes game time while the overlay shows. TutorialResume and TutorialsFinished set it
        // back to 1.
        Time.timeScale = 0;

        // Hides every item first, so only the requested step stays visible.
        for (int i = 0; i < go_TutorialItems.Length; i++)
        {
            go_TutorialItems[i].SetActive(false);
        }

        // Step IDs are one-based, so step 1 shows element 0. An ID of 0 or above the array length
        // throws IndexOutOfRangeException.
        go_TutorialItems[n_StepID - 1].SetActive(true);

        go_TutorialOverlay.SetActive(true);

        // Needs an AudioSource on this GameObject. Stop cuts any sound still playing before the
        // tutorial cue.
        AudioSource audiosource = this.gameObject.GetComponent<AudioSource>();
        audiosource.Stop();
        audiosource.PlayOneShot(audioclip_TutorialShow);
    }

    public void TutorialResume()
    {
        // Restores normal time and hides the overlay, but unlike TutorialsFinished it grants no
        // reward and saves nothing.
        Time.timeScale = 1;

        for (int i = 0; i < go_TutorialItems.Length; i++)
        {
            go_TutorialItems[i].SetActive(false);
        }

        go_TutorialOverlay.SetActive(false);
    }
    
    public void TutorialsFinished()
    {
        Time.timeScale = 1;

        for (int i = 0; i < go_TutorialItems.Length; i++)
        {
            go_TutorialItems[i].SetActive(false);
        }

        // Finishing the tutorial grants 300 gold, 6 lives and 10 rank orbs.
        Monetizer.instance.AddGold(300);
        Monetizer.instance.AddLives(6);
        Monetizer.instance.AddRankOrbs(10);

        // Start on the main menu opens step 1 only when this key reads "1". Once "2" is saved
        // here, the tutorial no longer starts.
        DataIO.instance.SaveData("hFirseL", "2", false);

        go_TutorialOverlay.SetActive(false);
    }
    //Tutorial

    public void btn_DoubleGoldWithAdView()
    {
        // Set before either branch, so the later video callback knows the request was for
        // doubling.
        b_DoubleGold = true;

        // In the tutorial level no video is shown, and the gold is doubled at once.
        if (SceneManager.GetActiveScene().name == "level_tutorial")
        {
            // Reads the per-race value that level start resets to "0". It is added once more and
            // shown doubled: 150 saved gives +150 gold and shows 300.
            int n_Gold = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_2", false));

            Monetizer.instance.AddGold(n_Gold);

            txt_End_GoldCounter.text = (n_Gold * 2).ToString();

            iTween.PunchScale(txt_End_GoldCounter.gameObject, new Vector3(1, 1, 1), 1);

            btn_End_GoldDouble.gameObject.SetActive(false);

        } else
        {

            // Marks this manager as the requester and clears the other two flags. The payout
            // happens later in RewardPlayerAfterWatchingRewardedVideo, which then sees
            // b_DoubleGold set.
            b_RewardedVideo_CustomMainGameManager = true;
            b_RewardedVideo_CustomShopZone = false;
            b_RewardedVideo_GameAndLevelSelect = false;
            Monetizer.instance.ShowRewardedVideo();
        }
    }

    public void btn_Pause()
    {
        // Stops game time and turns off touch controls while the pause screen is up. btn_ExitPause
        // undoes the same three steps.
        Time.timeScale = 0;

        go_GameControllerEasyTouch.SetActive(false);

        go_PauseScreen.SetActive(true);

        // An interstitial ad is requested every time the game is paused.
        Monetizer.instance.ShowInterstitial();

    }

    public void btn_ExitPause()
    {
        Time.timeScale = 1;

        go_GameControllerEasyTouch.SetActive(true);

        go_PauseScreen.SetActive(false);
    }

    //Buy/Force Unlock the ranked roads for a level by spending gems
    public void ForceRankUnlockOfLevel()
    {
        // Unlock state is saved per product under the product ID plus "_force_unlocked". After "1"
        // is saved, further calls do nothing.
        string s_CurrentStatus = DataIO.instance.LoadData(s_VirtualItemIDToPurchase + "_force_unlocked", false);

        if (s_CurrentStatus == string.Empty || s_CurrentStatus == "0" || s_CurrentStatus == null)
        {
            int n_TotalGems = Monetizer.instance.GetTotalGems();

            // When Monetizer has no data row for the ID, the result is null and nothing happens.
            string[] arr_Data = Monetizer.instance.GetProductData(s_VirtualItemIDToPurchase);

            if (arr_Data != null)
            {

                // The product record is read by fixed index: 6 is the gem cost.
                string s_Cost = arr_Data[6];

                // A cost equal to the balance is enough: a cost of 50 with 50 gems buys the unlock
                // and leaves 0 gems.
                if (int.Parse(s_Cost) <= n_TotalGems)
                {

                    // Gems are removed first, then the unlock flag is saved, then the level-select
                    // view is reset.
                    Monetizer.instance.RemoveGems(int.Parse(s_Cost));

                    DataIO.instance.SaveData(s_VirtualItemIDToPurchase + "_force_unlocked", "1", false);

                    // Needs an active GameObject named GameAndLevelSelect. GameObject.Find returns
                    // null when none exists.
                    GameAndLevelSelect GLS = GameObject.Find("GameAndLevelSelect").GetComponent<GameAndLevelSelect>();
                    GLS.ResetView();

                }
                else if (int.Parse(s_Cost) > n_TotalGems)
                {
                    // With too few gems, btn_ShowShop is called with "gems" instead.
                    btn_ShowShop("gems");
                }
            }

        }
    }
    //Buy/Force Unlock the ranked roads for a level by spending gems

    //Show Game and Level Select -----------------------------------------------------
    public void btn_ShowGameAndLevelSelect ()
    {
        go_GameAndLevelSelect.SetActive (true);
    }
    //Show Game and Level Select -----------------------------------------------------

    //Show Game Main Shop -----------------------------------------------------
    public void btn_ShowGameMainShop ()
    {
        // Same as calling btn_ShowShop with "gold".
        btn_ShowShop("gold");
    }
    //Show Game Main Shop -----------------------------------------------------



    //Buy with Currency Amount with Ads / Rewarded Video ---------------------------
    public void RewardPlayerAfterWatchingRewardedVideo (int amount, string name) {

        // Start attaches this method to the Monetizer rewarded-video event, so it runs for every
        // completed video. The flag check skips any video this manager did not request.
        if (b_RewardedVideo_CustomMainGameManager == true && b_DoubleGold == true)
        {
            // All three flags are cleared first, so a later video callback does not pay out again.
            b_RewardedVideo_CustomMainGameManager = false;
            b_RewardedVideo_CustomShopZone = false;
            b_RewardedVideo_GameAndLevelSelect = false;

            DataIO.instance.AnalyticsUpdate("App Data", "rewarded ad view", "success (double gold) - cmgm");

            // Same doubling as the tutorial path: the saved race gold is shown doubled and added
            // once more.
            int n_Gold = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_2", false));

            txt_End_GoldCounter.text = (n_Gold * 2).ToString();

            iTween.PunchScale(txt_End_GoldCounter.gameObject, new Vector3(1, 1, 1), 1);

            btn_End_GoldDouble.gameObject.SetActive(false);


            Monetizer.instance.AddGold(n_Gold);


        }
        else if (b_RewardedVideo_CustomMainGameManager == true) {

            // An ordinary rewarded product, whose amount comes from its product data row.
            b_RewardedVideo_CustomMainGameManager = false;
            b_RewardedVideo_CustomShopZone = false;
            b_RewardedVideo_GameAndLevelSelect = false;

            DataIO.instance.AnalyticsUpdate("App Data", "rewarded ad view", "success - cmgm");

            string[] arr_Data = Monetizer.instance.GetProductData(s_VirtualItemIDToPurchase);

            if (arr_Data != null)
            {

                // Field 12 of the product row holds the reward amount. int.Parse throws if it is
                // not an integer.
                string s_TotalAmount = arr_Data[12];

                // Only the two IDs compared here pay out, the first as gold and the second as
                // lives. Any other ID grants nothing.
                if (s_VirtualItemIDToPurchase == "com.brilavel.free_gold_1")
                {
                    Monetizer.instance.b_RewardedVideoAudio = true;

                    Monetizer.instance.AddGoldShowMessage(int.Parse(s_TotalAmount));
                } else if (s_VirtualItemIDToPurchase == "com.brilavel.free_lives_1")
                {
                    Monetizer.instance.b_RewardedVideoAudio = true;

                    Monetizer.instance.AddLivesShowMessage(int.Parse(s_TotalAmount));
                }

            }
        }
    
    }
    //Buy with Currency Amount with Ads / Rewarded Video -----------------------------

    //Buy with Currency Amount with Ads / Rewarded Video -----------------------------
    public static void IAPSuccess (string s_ProductID) {

		// Static, so it reads no instance state. Each of the six IDs checked below grants gems
		// equal to field 12 of its row, and any other ID grants nothing.
		string[] arr_Data = Monetizer.instance.GetProductData(s_ProductID);

		if (arr_Data != null) {

			string s_TotalAmount = arr_Data [12];

			if (s_ProductID == "com.brilavel.gems_1") {
				Monetizer.instance.AddGemsShowMessage (int.Parse(s_TotalAmount));
			} else if (s_ProductID == "com.brilavel.gems_2") {
				Monetizer.instance.AddGemsShowMessage (int.Parse(s_TotalAmount));
			} else if (s_ProductID == "com.brilavel.gems_3") {
				Monetizer.instance.AddGemsShowMessage (int.Parse(s_TotalAmount));
			} else if (s_ProductID == "com.brilavel.gems_4") {
				Monetizer.instance.AddGemsShowMessage (int.Parse(s_TotalAmount));
			} else if (s_ProductID == "com.brilavel.gems_5") {
				Monetizer.instance.AddGemsShowMessage (int.Parse(s_TotalAmount));
			} else if (s_ProductID == "com.brilavel.gems_6") {
				Monetizer.instance.AddGemsShowMessage (int.Parse(s_TotalAmount));
			}

		}
	}
    //Buy with Currency Amount with Ads / Rewarded Video -----------------------------

    // Use this for initialization
    void Start () {

        // Fixed settings that replace the Inspector values each time Start runs.
        s_VersionCode = "2.1.0";

        // Saved under its key right below as "1" or "0".
        b_AdOnlyVersion = true;

        Monetizer.instance.s_SocialShare_AppTitle = "Action Racing 3D";

        Monetizer.instance.s_SocialShare_LinkToShare = "https://play.google.com/store/apps/details?id=com.brilavel.actionracing3d";

        Monetizer.instance.s_SocialShare_Message = "Guys you have to check this game out, seriously amazing!";

        if (b_AdOnlyVersion == true)
        {

            DataIO.instance.SaveData("hH119k4Nye", "1", false);

        } else if (b_AdOnlyVersion == false)
        {
            DataIO.instance.SaveData("hH119k4Nye", "0", false);
        }


        // Caps rendering at 30 frames per second.
        Application.targetFrameRate = 30;

        DataIO.instance.b_OnlineCloudSaving = false;

        n_TotalCharactersInGame = 5;

        sGameNameForServer = "action_racing_3d";

        // Returns the fallback text when no remote value is available. The value is only sent to
        // analytics.
        string s_ShopVersion = RemoteSettings.GetString("s_ShopVersion", "No Shop Version Found");

        DataIO.instance.AnalyticsUpdate("App Data", "s_ShopVersion", s_ShopVersion);

        // From 24 hours upward, the value is reported as the single bucket "24+". Below that, the
        // exact hour count is sent, so 5 is sent as "5".
        int n_HoursSinceLastOpen = Monetizer.instance.TimeInHoursSinceLastTimeAppWasOpened ();

        if (n_HoursSinceLastOpen >= 24)
        {

            DataIO.instance.AnalyticsUpdate("App Data", "Hours Since Last Opened", "24+");

        } else if (n_HoursSinceLastOpen < 24)
        {

            DataIO.instance.AnalyticsUpdate("App Data", "Hours Since Last Opened", (n_HoursSinceLastOpen).ToString());

        }

        SetupAllStoreAndShopItems();

        // These handlers are added every time Start runs; OnDisable and OnDestroy remove them when
        // the scene is left, so each scene's manager holds one subscription.
        Monetizer.event_onRewardedAdVideoCompleted += RewardPlayerAfterWatchingRewardedVideo;
        Monetizer.event_onProductPurchasedSuccessfully += IAPSuccess;

        // Started after both handlers are attached, so purchase events raised from here on reach
        // IAPSuccess.
        Monetizer.instance.StartUnityIAP();

        Scene scene = SceneManager.GetActiveScene();

        // Time.timeScale carries across scene loads, and a pause or tutorial step in the previous
        // scene may have left it at 0.
        Time.timeScale = 1;

        // Clears any rewarded-video request left over from before the scene loaded.
        b_RewardedVideo_CustomMainGameManager = false;
        b_RewardedVideo_CustomShopZone = false;
        b_RewardedVideo_GameAndLevelSelect = false;

        if (scene.name == "0_LoadingScreen") {
            Monetizer.instance.HideBannerAd();
        } else if (scene.name == "1_SplashScreen") {

            // A count of 0 means first launch, which rebuilds the saved prefs before counting.
            // int.Parse throws if the stored value is not numeric.
            int n_TotalOpens = int.Parse(DataIO.instance.LoadData("n56W3KmjWi", false));

            if (n_TotalOpens == 0) {

                RecreateNewPlayerPrefs();

                n_TotalOpens += 1;
                DataIO.instance.SaveData ("n56W3KmjWi", string.Empty + n_TotalOpens, false);
            } else {

                DataIO.instance.SaveData ("By7h6LjVUL", "10", false);

                n_TotalOpens += 1;
                DataIO.instance.SaveData ("n56W3KmjWi", string.Empty + n_TotalOpens, false);

                // Counts below 10 are reported exactly, and from 10 up they share one bucket. The
                // 4th open sends "4"; the 12th sends "10+".
                if (n_TotalOpens < 10) {

                    DataIO.instance.AnalyticsUpdate ("App Data", "Total Opens", n_TotalOpens.ToString ());

                } else if (n_TotalOpens >= 10) {

                    DataIO.instance.AnalyticsUpdate ("App Data", "Total Opens", "10+");

                }
            }

		} else if (scene.name == "2_MainMenu") {

			UpdateIndicators ();

            DoVirtualItemCheckOnStart();

            // "1" opens tutorial step 1, while "2", the value TutorialsFinished saves, opens
            // nothing.
            string s_FirstTime = DataIO.instance.LoadData("hFirseL", false);

            if (s_FirstTime == "1")
            {
                TutorialStep(1);
            } else if (int.Parse(s_FirstTime) > 1)
            {
            }

		} else if (scene.name.Contains ("level_")) {

            //Reset all the results at the begining of race.
            DataIO.instance.SaveData("c2IE7YfRTc_2", "0", false);
            DataIO.instance.SaveData("c2IE7YfRTc_3", "0", false);
            DataIO.instance.SaveData("c2IE7YfRTc_4", "0", false);
            DataIO.instance.SaveData("c2IE7YfRTc_5", "0", false);
            DataIO.instance.SaveData("c2IE7YfRTc_7", "0", false);

            //[End of Level Stuff] ---------------------------------
            b_StartEndOfLevelScreenFinalization = false;
            // Every end-of-level counter and flag returns to its start value, so a replayed level
            // begins with a blank end screen.
            n_EndOfLevelFrameCounter = 0;
            n_EndOfLevelStep = 0;
            n_GoldCountUp = 0;
            b_End_GoldCountUp = false;
            b_End_CountRankOrbsUp = false;
            f_ColorFade = 0;
            f_FadeDirection = 1;
            btn_Continue.SetActive(false);
            b_End_ShowStarsAndContinueButton = false;
            n_End_StarsCounter = 0;
            b_DoubleGold = false;

            // Restores the controls and hides the pause screen in case the last level was left
            // while paused.
            go_GameControllerEasyTouch.SetActive(true);
            go_PauseScreen.SetActive(false);
            //[End of Level Stuff] ---------------------------------

        }

        // DelayedStart runs as a coroutine, after the scene branch above has finished.
        StartCoroutine (DelayedStart ());


    }

    public void EndMenuLevel()
    {
        // Destroys the GameObject holding the persistent LocalLobbyManager instance. A persistent
        // singleton otherwise stays alive across scene loads.
        Destroy(PersistentSingleton<LocalLobbyManager>.Instance.gameObject);
    }
}
