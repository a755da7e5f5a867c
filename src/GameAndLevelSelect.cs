/*
 * Drives the level-select screen and a timed lock on starting new games that grows with the stored
 * play count. On enable it subscribes to the rewarded-video event, rebuilds every level tile from
 * product data and saved progress, and runs GamePlayLockCheck to decide whether play is locked and
 * which "complete faster" buttons to show. While a lock is active, Update calls
 * CheckBuildingLevelLockedUpdate about once a second, and it counts down a persisted timer. The
 * lock can be cleared early by spending lives, watching a rewarded ad, sharing, or joining a
 * mailing list; every path ends in CompleteLevelBuildTimer. StartLevel bumps the play count and
 * sets the lock to be rechecked on the next visit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class GameAndLevelSelect : MonoBehaviour
{
    /// <summary>
    /// Name, email and consent inputs feed the mailing-list form built in SendToMailChimp; all
    /// three must be filled or checked before it is sent.
    /// </summary>
    public InputField input_Name;
    public InputField input_Email;
    public Toggle checkbox_Consent;
    public GameObject go_OverlayEmailList;
    public GameObject go_BTNCompleteFasterEmailList;
    /// <summary>
    /// Rebuilt on each send, so a field is never carried over from an earlier attempt.
    /// </summary>
    public WWWForm form;

    /// <summary>
    /// True while an ad or share is in progress. CheckBuildingLevelLockedUpdate does not save the
    /// countdown while it is set, and the rewarded-video handler clears the lock only when it is
    /// set.
    /// </summary>
    public bool b_WatchingAdOrSocialShare;
    public GameObject go_PlayLocked;
    public Text txt_BTNCompleteFasterLives;
    public GameObject go_BTNCompleteFasterShare;
    public GameObject go_BTNCompleteFasterAds;
    public Text txt_DoingItemUpgradeTimer;
    /// <summary>
    /// Progress bar for the lock countdown, filled with remaining seconds divided by the total.
    /// </summary>
    public EnergyBar prg_BuildingItem;
    /// <summary>
    /// When true, Update keeps ticking the countdown; cleared by CompleteLevelBuildTimer and by the
    /// unlocked branches of GamePlayLockCheck.
    /// </summary>
    public bool b_ItemPurchasedWaiting;

    public GameObject go_StatsScreen;
    public RankSystem rs_RankSystem;
    public GameObject go_LoadingScreen;

    /// <summary>
    /// The level arrays are indexed by level number minus one and must hold at least n_TotalLevels
    /// entries, because ResetView walks them all with one index.
    /// </summary>
    public GameObject[] go_LevelItems;
    public Button[] btn_LevelItems;
    public Image[] img_LevelBGFrame;
    public Text[] txt_LevelNames;
    public Image[] img_LevelImage;
    public Image[] img_LevelImageFrame;
    public Image[] img_LevelPlayButtonImage;
    public Image[] img_LevelStarsBG;
    public Image[] img_LevelStar1;
    public Image[] img_LevelStar2;
    public Image[] img_LevelStar3;

    /// <summary>
    /// Whether this per-level overlay is active is also used as the lock test in
    /// btn_LevelSelection, so ResetView must run first.
    /// </summary>
    public GameObject[] go_LevelLockedItem;
    public Text[] txt_LockedLevelRankRequired;
    public GameObject[] go_LevelLockedGemItems;
    public Text[] go_LevelLockedGemItemsText;

    public CustomMessageBox msgbox_Reference;
    public CustomMessageBox msgbox_ReferenceSecondary;

    public GameObject go_LevelFinalizationScreen;
    public Image img_level_selected;
    public Text txt_level_selected_name;
    public Image bg_level_image_hide_main_selection;
    public Button btn_PlayLevel;


    /// <summary>
    /// Frames counted since the last countdown tick; Update resets it after each tick.
    /// </summary>
    private int n_FrameCounter ;
    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the handler attached only while the
    /// screen is shown; the level tiles and lock state are refreshed on every show.
    /// </summary>
    private void OnEnable()
    {
        Monetizer.event_onRewardedAdVideoCompleted += RewardPlayerAfterWatchingRewardedVideo;
        ResetView();
        GamePlayLockCheck();
    }

    /// <summary>
    /// Acts only when the manager says the rewarded video was started from this screen, and clears
    /// all three flags so no other screen also rewards it. The lock is lifted only if
    /// btn_CompleteWithAdView set b_WatchingAdOrSocialShare; the amount and name arguments are
    /// ignored.
    /// </summary>
    public void RewardPlayerAfterWatchingRewardedVideo(int amount,string name)
    {
        CustomMainGameManager _MainGame = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();

        if (_MainGame.b_RewardedVideo_GameAndLevelSelect)
        {
            _MainGame.b_RewardedVideo_CustomMainGameManager = false;
            _MainGame.b_RewardedVideo_CustomShopZone = false;
            _MainGame.b_RewardedVideo_GameAndLevelSelect = false;

            DataIO.instance.AnalyticsUpdate("App Data", "rewarded ad view", "success - gameandlevelselect");

            if (b_WatchingAdOrSocialShare)
            {
                b_WatchingAdOrSocialShare = false;
                CompleteLevelBuildTimer();
            }
        }
    }

    /// <summary>
    /// Each call removes one second from the stored remaining time. Example: stored timer "300" and
    /// total "300" give 299 remaining and a bar value of 299/300 ≈ 0.997. An empty or null timer
    /// string makes the method do nothing.
    /// </summary>
    public void CheckBuildingLevelLockedUpdate()
    {
        string s_Timer = DataIO.instance.LoadData("c2IE7YfRTc_1_ot_timer", false);
        string s_TimerOT = DataIO.instance.LoadData("c2IE7YfRTc_1_ot", false);

        if (s_Timer != string.Empty && s_Timer != null)
        {
            // The total is only a divisor for the bar; if it is zero or below, the bar stays at 0
            // so there is no division by zero.
            float f_TimerTotalInSeconds = float.Parse(s_TimerOT);
            float n_TimerRemainingInSeconds = float.Parse(s_Timer) - 1f;
            float f_TimerPercent = 0;

            if (f_TimerTotalInSeconds > 0)
            {
                f_TimerPercent = n_TimerRemainingInSeconds / f_TimerTotalInSeconds;
            }

            if (!prg_BuildingItem.gameObject.activeSelf)
            {
                prg_BuildingItem.gameObject.SetActive(true);
            }
            prg_BuildingItem.SetValueF(f_TimerPercent);

            // At zero or below the lock is cleared. Otherwise the reduced time is written back so
            // the countdown resumes from there after a restart.
            if (n_TimerRemainingInSeconds <= 0)
            {
                //complete
                CompleteLevelBuildTimer();

            }
            else if (n_TimerRemainingInSeconds > 0)
            {
                // While an ad or share is in progress, the decrement is displayed but not saved,
                // so the stored countdown pauses until it finishes.
                if (!b_WatchingAdOrSocialShare)
                {
                    //save timer
                    DataIO.instance.SaveData("c2IE7YfRTc_1_ot_timer", n_TimerRemainingInSeconds.ToString(), false);
                }
                //continue

                string hours = ((int)n_TimerRemainingInSeconds / 3600).ToString();
                // Integer split of the seconds. Example: 3725 gives 1 hour, (3725 % 3600) / 60 = 2
                // minutes and 3725 % 60 = 5 seconds, shown as "1 Hrs 2 Min 5 Sec".
                string minutes = ((int)n_TimerRemainingInSeconds % 3600 / 60).ToString();
                string seconds = ((int)n_TimerRemainingInSeconds % 60).ToString();

                txt_DoingItemUpgradeTimer.text = hours + " Hrs " + minutes + " Min " + seconds + " Sec";

                // Keeps Update ticking even if the lock was found through this method alone.
                b_ItemPurchasedWaiting = true;
            }
        }

    }

    /// <summary>
    /// Common end of every unlock path: it zeroes the build flag, total and timer, marks the key
    /// ending "_playing" as "1" so the threshold branches of GamePlayLockCheck stop firing, hides
    /// the lock and stops the countdown.
    /// </summary>
    public void CompleteLevelBuildTimer()
    {

        DataIO.instance.SaveData("c2IE7YfRTc_1_A", "0", false);
        DataIO.instance.SaveData("c2IE7YfRTc_1_ot", "0", false);
        DataIO.instance.SaveData("c2IE7YfRTc_1_ot_timer", "0", false);
        DataIO.instance.SaveData("c2IE7YfRTc_1_playing", "1", false);
        go_PlayLocked.SetActive(false);
        b_ItemPurchasedWaiting = false;

        AudioSource _Sound = Monetizer.instance.gameObject.GetComponent<AudioSource> ();
        _Sound.PlayOneShot (Monetizer.instance.audioclip_BuildCompleted);
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Removing a handler that is not attached is a no-op for C# events, so unsubscribing both here
    /// and in OnDestroy is harmless.
    /// </summary>
    void OnDisable()
    {
        Monetizer.event_onRewardedAdVideoCompleted -= RewardPlayerAfterWatchingRewardedVideo;

    }

    void OnDestroy()
    {
        Monetizer.event_onRewardedAdVideoCompleted -= RewardPlayerAfterWatchingRewardedVideo;

    }

    // Update is called once per frame
    void Update()
    {

        // Frame count divided by elapsed time is the average frame rate since startup, so counting
        // that many frames spaces the countdown ticks about one second apart.
        if (b_ItemPurchasedWaiting)
        {
            float _SystemFPS = Time.frameCount / Time.time;
            n_FrameCounter++;
            if (n_FrameCounter >= _SystemFPS * 1)
            {

                CheckBuildingLevelLockedUpdate();
                n_FrameCounter = 0;
            }
        }

    }

    /// <summary>
    /// Decides the lock state. The branches run in order: a new day clears everything, then an
    /// active build keeps its lock, then a play count below 1 is unlocked, then the thresholds are
    /// tried from highest to lowest so the largest match wins. Example: count 3 with the key ending
    /// "_playing" at "0" gives a 14400-second (4 hour) lock. Count 2 gives 1 hour, count 1 gives 5
    /// minutes, and 4 or more gives 24 hours.
    /// </summary>
    public void GamePlayLockCheck()
    {
        int n_Lives = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_1_l", false));
        // The remote setting overrides the stored lives cost, with the stored value as the
        // fallback when no remote value exists.
        n_Lives = int.Parse (RemoteSettings.GetString("n_LivesToComplete_Levels", n_Lives.ToString ()));

        txt_BTNCompleteFasterLives.text = n_Lives + " LIVES" + "\n" + "FINISH NOW";

        string s_Data = DataIO.instance.LoadData("c2IE7YfRTc_1", false);
        string s_IsBuilding = DataIO.instance.LoadData("c2IE7YfRTc_1_A", false);
        string s_IsBuildingComplete = DataIO.instance.LoadData("c2IE7YfRTc_1_playing", false);

        //0 - App not used today, but lets check anyway

        if (Monetizer.instance.TimeInDaysSinceLastTimeAppWasOpened() >= 1)
        {
            // After a day or more away, the play count and every lock key are reset, so the next
            // lock starts again from the smallest threshold.
            DataIO.instance.SaveData("c2IE7YfRTc_1", "0", false);
            DataIO.instance.SaveData("c2IE7YfRTc_1_A", "0", false);
            DataIO.instance.SaveData("c2IE7YfRTc_1_ot", "0", false);
            DataIO.instance.SaveData("c2IE7YfRTc_1_ot_timer", "0", false);
            DataIO.instance.SaveData("c2IE7YfRTc_1_playing", "1", false);
            go_PlayLocked.SetActive(false);
            b_ItemPurchasedWaiting = false;
        }
        //1 - app was used today, check if its still building
        else if (s_IsBuilding == "1")
        {
            // Only the lock display is restored here; the countdown continues from the saved timer
            // on the next tick.
            string s_Data_OT = DataIO.instance.LoadData("c2IE7YfRTc_1_ot", false);
            string s_Data_Ln = DataIO.instance.LoadData("c2IE7YfRTc_1_pid", false);
            string s_Data_Rank = DataIO.instance.LoadData("c2IE7YfRTc_1_l", false);
            go_PlayLocked.SetActive(true);
            b_ItemPurchasedWaiting = true;
        }
        //2 - app was used today, not using, and not upgrading, level should be unlocked already
        else if (int.Parse(s_Data) < 1)
        {
            go_PlayLocked.SetActive(false);
            b_ItemPurchasedWaiting = false;
        }
        //3 - check how many times game has been player, needs to be 4+ after 1st game play
        else if (int.Parse(s_Data) >= 4 && s_IsBuildingComplete == "0")
        {
            // Total and timer are both written with the full duration, so the bar starts at 1 and
            // counts down.
            int n_LevelCompleteTimeInSeconds = 60 * 60 * 24;
            if (s_IsBuilding != "1")
            {
                DataIO.instance.SaveData("c2IE7YfRTc_1_A", "1", false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_ot", n_LevelCompleteTimeInSeconds.ToString(), false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_ot_timer", n_LevelCompleteTimeInSeconds.ToString(), false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_playing", "1", false);
            }
            go_PlayLocked.SetActive(true);
            b_ItemPurchasedWaiting = true;
        }
        else if (int.Parse(s_Data) >= 3 && s_IsBuildingComplete == "0")
        {
            int n_LevelCompleteTimeInSeconds = (60 * 60) * 4;
            if (s_IsBuilding != "1")
            {
                DataIO.instance.SaveData("c2IE7YfRTc_1_A", "1", false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_ot", n_LevelCompleteTimeInSeconds.ToString(), false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_ot_timer", n_LevelCompleteTimeInSeconds.ToString(), false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_playing", "1", false);
            }
            go_PlayLocked.SetActive(true);
            b_ItemPurchasedWaiting = true;
        }
        else if (int.Parse(s_Data) >= 2 && s_IsBuildingComplete == "0")
        {
            int n_LevelCompleteTimeInSeconds = (60 * 60) * 1;
            if (s_IsBuilding != "1")
            {

                DataIO.instance.SaveData("c2IE7YfRTc_1_A", "1", false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_ot", n_LevelCompleteTimeInSeconds.ToString(), false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_ot_timer", n_LevelCompleteTimeInSeconds.ToString(), false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_playing", "1", false);
            }
            go_PlayLocked.SetActive(true);
            b_ItemPurchasedWaiting = true;
        }
        else if (int.Parse(s_Data) >= 1 && s_IsBuildingComplete == "0")
        {
            int n_LevelCompleteTimeInSeconds = 60 * 5;
            if (s_IsBuilding != "1")
            {

                DataIO.instance.SaveData("c2IE7YfRTc_1_A", "1", false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_ot", n_LevelCompleteTimeInSeconds.ToString(), false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_ot_timer", n_LevelCompleteTimeInSeconds.ToString(), false);
                DataIO.instance.SaveData("c2IE7YfRTc_1_playing", "1", false);
            }
            go_PlayLocked.SetActive(true);
            b_ItemPurchasedWaiting = true;
        }

        // Runs after every branch, so the alternative unlock buttons are refreshed even when play
        // is not locked.
        CheckWhichButtonsToShowBasedOnDate();

    }

    /// <summary>
    /// Controls which unlock options are offered. On a new day it stamps the current time and
    /// resets the ad and share counts, and the ad button is allowed while the count is below 1. On
    /// the same day the ad button is allowed while the count is below 3. The share button is
    /// offered only after the key ending "_jm" is "1" and only while the share count is below 1. If
    /// that key is "0", the email button is shown instead. Any other value leaves both buttons
    /// unchanged.
    /// </summary>
    public void CheckWhichButtonsToShowBasedOnDate()
    {
        if (Monetizer.instance.TimeInDaysSinceLastTimeAppWasOpened() >= 1)
        {
            //restart the play protection system

            DataIO.instance.SaveData("42qIVzrCtU_pd", DateTime.Now.ToBinary().ToString(), false);
            DataIO.instance.SaveData("42qIVzrCtU_av", "0", false);
            DataIO.instance.SaveData("42qIVzrCtU_ss", "0", false);

            //show button based on count

            string s_Count_Ads = DataIO.instance.LoadData("42qIVzrCtU_av", false);

            //ad play
            if (int.Parse(s_Count_Ads) < 1)
            {
                // Shows or hides based on the ad count read back right after the reset written
                // above.
                go_BTNCompleteFasterAds.gameObject.SetActive(true);
            }
            else if (int.Parse(s_Count_Ads) >= 1)
            {
                go_BTNCompleteFasterAds.gameObject.SetActive(false);
            }

            //mailinglist
            string s_Values_MailingList = DataIO.instance.LoadData("42qIVzrCtU_jm", false);
            if (s_Values_MailingList == "1")
            {
                go_BTNCompleteFasterEmailList.gameObject.SetActive(false);

                //share play
                string s_Count_Social_Share = DataIO.instance.LoadData("42qIVzrCtU_ss", false);
                //share
                if (int.Parse(s_Count_Social_Share) < 1)
                {
                    go_BTNCompleteFasterShare.gameObject.SetActive(true);
                }
                else if (int.Parse(s_Count_Social_Share) >= 1)
                {
                    go_BTNCompleteFasterShare.gameObject.SetActive(false);
                }

            }
            else if (s_Values_MailingList == "0")
            {
                go_BTNCompleteFasterEmailList.gameObject.SetActive(true);
                go_BTNCompleteFasterShare.gameObject.SetActive(false);
            }

        }
        else if (Monetizer.instance.TimeInDaysSinceLastTimeAppWasOpened() < 1)
        {
            //continue the play limitation system
            string s_Count_Ads = DataIO.instance.LoadData("42qIVzrCtU_av", false);

            //ad play
            if (int.Parse(s_Count_Ads) < 3)
            {
                go_BTNCompleteFasterAds.gameObject.SetActive(true);
            }
            else if (int.Parse(s_Count_Ads) >= 3)
            {
                go_BTNCompleteFasterAds.gameObject.SetActive(false);
            }

            //mailinglist
            string s_Values_MailingList = DataIO.instance.LoadData("42qIVzrCtU_jm", false);
            if (s_Values_MailingList == "1")
            {
                go_BTNCompleteFasterEmailList.gameObject.SetActive(false);

                //share play
                string s_Count_Social_Share = DataIO.instance.LoadData("42qIVzrCtU_ss", false);
                //share
                if (int.Parse(s_Count_Social_Share) < 1)
                {
                    go_BTNCompleteFasterShare.gameObject.SetActive(true);
                }
                else if (int.Parse(s_Count_Social_Share) >= 1)
                {
                    go_BTNCompleteFasterShare.gameObject.SetActive(false);
                }

            }
            else if (s_Values_MailingList == "0")
            {
                go_BTNCompleteFasterEmailList.gameObject.SetActive(true);
                go_BTNCompleteFasterShare.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Closing the signup overlay leaves the lock and the email button unchanged.
    /// </summary>
    public void btn_CloseMailingListSignupPage()
    {
        DataIO.instance.AnalyticsUpdate("App Data", "Mailing List Signup", "LEVEL - User Hit Cancel Button");
        go_OverlayEmailList.gameObject.SetActive(false);
    }

    public void btn_OpenMailingListSignupPage()
    {
        DataIO.instance.AnalyticsUpdate("App Data", "Building", "LEVEL - User Hit Mailing List Button");
        go_OverlayEmailList.gameObject.SetActive(true);
    }

    //check if player has the equired lives to complete the build instantly
    public void btn_CompleteWithLives()
    {
        DataIO.instance.AnalyticsUpdate("App Data", "Level Building", "User Hit Lives Button");
        // Cost lookup matches GamePlayLockCheck, so the price on the button and the amount charged
        // come from the same source.
        int n_Lives = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_1_l", false));
        n_Lives = int.Parse (RemoteSettings.GetString("n_LivesToComplete_Levels", n_Lives.ToString ()));

        //lives
        if (Monetizer.instance.GetTotalLives() >= n_Lives)
        {
            // Lives are removed before the unlock. If there are not enough, nothing is spent: the
            // shop opens on the lives page and an error box is shown.
            Monetizer.instance.RemoveLives(n_Lives);
            CompleteLevelBuildTimer();
        }
        else
        {
            //not enough lives, show main shop
            CustomMainGameManager _MainGame = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
            _MainGame.btn_ShowShop("lives");
            
            //Lives Page
            msgbox_ReferenceSecondary.CreateMessageBox("Not Enough Lives",

            "#57a01aff", "#f3f7e9ff", "#ffffffff", "message_only",
            "Not enough lives, please purchase more lives.", "#63a935ff",
            "Not enough lives, please purchase more lives.", "#63a935ff",
            string.Empty, string.Empty, "#63a935ff",
            "confirm_only", "OKAY", "#e2f4daff", "#84bb29ff", "NO", "#00ff00ff", "#ffff00ff",
            "bg_sample", "4123469",
            string.Empty, string.Empty, string.Empty
            );

            msgbox_ReferenceSecondary.gameObject.SetActive(true);
            iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1, -1, -1), 0.1f);
            // Shakes the ad button to point to a free alternative.
            iTween.ShakeScale(go_BTNCompleteFasterAds.gameObject, new Vector3(-1, -1, -1), 0.1f);

            AudioSource _Sound = Monetizer.instance.gameObject.GetComponent<AudioSource> ();
            _Sound.PlayOneShot (Monetizer.instance.audioclip_Error);
        }
    }

    //increase the tracking variable for how many time this button as click, user gets 1 ad button
    public void btn_CompleteWithAdView()
    {
        DataIO.instance.AnalyticsUpdate("App Data", "Building", "User Hit Ad Button");
        // The visibility check runs before the count is raised, so this press does not hide the
        // button until the next check.
        CheckWhichButtonsToShowBasedOnDate();

        string s_Count = DataIO.instance.LoadData("42qIVzrCtU_av", false);
        // Counted when pressed, before the ad is known to have finished.
        int n_Count = int.Parse(s_Count);
        n_Count++;
        DataIO.instance.SaveData("42qIVzrCtU_av", n_Count.ToString(), false);

        b_WatchingAdOrSocialShare = true;
        CustomMainGameManager _MainGame = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
        // Clears any pending shop item and routes the reward to this screen only;
        // RewardPlayerAfterWatchingRewardedVideo checks the flag set here.
        _MainGame.s_VirtualItemIDToPurchase = string.Empty;

        _MainGame.b_RewardedVideo_CustomShopZone = false;
        _MainGame.b_RewardedVideo_CustomMainGameManager = false;
        _MainGame.b_RewardedVideo_GameAndLevelSelect = true;
        Monetizer.instance.ShowRewardedVideo();

    }

    //increase the tracking variable for how many time this button as click
    public void btn_CompleteWithShare()
    {
        DataIO.instance.AnalyticsUpdate("App Data", "Building", "User Hit Share Button - levelselect");
        CheckWhichButtonsToShowBasedOnDate();

        // The flag is set and cleared around the share call, and the lock is cleared straight
        // after it, without waiting on any share result.
        b_WatchingAdOrSocialShare = true;
        Monetizer.instance.ShareLink();
        b_WatchingAdOrSocialShare = false;
        CompleteLevelBuildTimer();

        string s_Count = DataIO.instance.LoadData("42qIVzrCtU_ss", false);
        int n_Count = int.Parse(s_Count);
        n_Count++;
        DataIO.instance.SaveData("42qIVzrCtU_ss", n_Count.ToString(), false);


    }

    /// <summary>
    /// Same count and unlock as the share button, but without starting a share.
    /// </summary>
    public void btn_FinalizeCompleteWithShare()
    {
        CheckWhichButtonsToShowBasedOnDate();

        string s_Count = DataIO.instance.LoadData("42qIVzrCtU_ss", false);
        int n_Count = int.Parse(s_Count);
        n_Count++;
        DataIO.instance.SaveData("42qIVzrCtU_ss", n_Count.ToString(), false);
        CompleteLevelBuildTimer();
    }

    /// <summary>
    /// Consent is checked first, then both text fields must be non-empty. Each failure logs its own
    /// analytics event, plays the error sound and shows a message box, and the form is not sent.
    /// </summary>
    public void btn_CompleteWithJoinMailingList()
    {
        if (checkbox_Consent.isOn)
        {
            if (input_Email.text != string.Empty && input_Email.text != null &&
            input_Name.text != string.Empty && input_Name.text != null)
            {
                StartCoroutine(SendToMailChimp());
            }
            else
            {
                DataIO.instance.AnalyticsUpdate("App Data", "Mailing List Signup", "Did Not Enter Name Or Email - levels");

				AudioSource _Sound = Monetizer.instance.gameObject.GetComponent<AudioSource> ();
				_Sound.PlayOneShot (Monetizer.instance.audioclip_Error);

                //alert players they must fill out NAME and EMAIL fields 
                msgbox_ReferenceSecondary.CreateMessageBox("Error",

                "#57a01aff", "#f3f7e9ff", "#ffffffff", "message_only",
                "Please enter Name and Email", "#63a935ff",
                "Please enter Name and Email", "#63a935ff",
                string.Empty, string.Empty, "#63a935ff",
                "confirm_only", "OKAY", "#e2f4daff", "#84bb29ff", "NO", "#00ff00ff", "#ffff00ff",
                "bg_sample", "4123214",
                string.Empty, string.Empty, string.Empty
                );

                msgbox_ReferenceSecondary.gameObject.SetActive(true);
                iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1, -1, -1), 0.1f);
            }
        }
        else
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Mailing List Signup", "Did Not Consent - levels");

			AudioSource _Sound = Monetizer.instance.gameObject.GetComponent<AudioSource> ();
			_Sound.PlayOneShot (Monetizer.instance.audioclip_Error);

            //alert players they must consent to receiving email
            msgbox_ReferenceSecondary.CreateMessageBox("Error",

            "#57a01aff", "#f3f7e9ff", "#ffffffff", "message_only",
            "Please consent to receiving our email", "#63a935ff",
            "Please consent to receiving our email", "#63a935ff",
            string.Empty, string.Empty, "#63a935ff",
            "confirm_only", "OKAY", "#e2f4daff", "#84bb29ff", "NO", "#00ff00ff", "#ffff00ff",
            "bg_sample", "4123214",
            string.Empty, string.Empty, string.Empty
            );

            msgbox_ReferenceSecondary.gameObject.SetActive(true);
            iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1, -1, -1), 0.1f);
        }

    }
    
    /// <summary>
    /// Coroutine that posts the email and name as form fields and waits for the response. Only a
    /// response with no error clears the lock; on error, the overlay stays open so the user can
    /// retry.
    /// </summary>
    IEnumerator SendToMailChimp()
    {
        form = new WWWForm();

        string s_Email = input_Email.text;
        string s_Name = input_Name.text;

        form.AddField("MERGE0", s_Email);
        form.AddField("MERGE1", s_Name);
        form.AddField("group[22949][1]", "1");


        form.AddField("u", "YOUR_MAILCHIMP_USER_ID");
        form.AddField("id", "YOUR_MAILCHIMP_LIST_ID");

        string s_MailChipSignupFormLink = "https://signup.example/subscribe/post";
		// The remote setting replaces the built-in URL, with that URL kept as the fallback.
		s_MailChipSignupFormLink = RemoteSettings.GetString("s_MailChipSignupFormLink", s_MailChipSignupFormLink);

		WWW w = new WWW(s_MailChipSignupFormLink, form);
        yield return w;
        if (!string.IsNullOrEmpty(w.error))
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Mailing List Signup", "Error - levels");

        }
        else
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Mailing List Signup", "Success - levels");
            go_OverlayEmailList.gameObject.SetActive(false);
            go_BTNCompleteFasterEmailList.SetActive(false);
            // Stores the key ending "_jm" as "1", which makes CheckWhichButtonsToShowBasedOnDate
            // hide the email button from now on and offer the share button instead.
            DataIO.instance.SaveData("42qIVzrCtU_jm", "1", false);

            CompleteLevelBuildTimer();

        }
    }

    /// <summary>
    /// Rebuilds every level tile. The product id is "com.brilavel.level_" plus the 1-based level
    /// number. A level is unlocked if its required rank is at or below the saved rank, or if its
    /// force-unlock key is "1". Tiles with no product data keep their lock state, but their stars
    /// are still refreshed.
    /// </summary>
    public void ResetView()
    {
        // n_TotalLevels is set here from the tile count, so other code reading it sees 0 until the
        // first refresh.
        n_TotalLevels = go_LevelItems.Length;
        for (int n = 0; n < n_TotalLevels; n++)
        {
            int n_LevelId = n + 1;
            string[] s_Data = Monetizer.instance.GetProductData("com.brilavel.level_" + n_LevelId);

            if (s_Data != null)
            {
                // Product data layout: [1] is the rank needed, [6] the gem cost and [11] the
                // display name.
                string s_Main_RANK_ID = s_Data[1];
                string s_Main_GEM_COST_ID = s_Data[6];
                string s_Main_NAME = s_Data[11];

                txt_LevelNames[n].text = s_Main_NAME;

                int n_RankValue = int.Parse(DataIO.instance.LoadData("E1a69L7Qoq", false));

                if (int.Parse(s_Main_RANK_ID) <= n_RankValue)
                {
                    go_LevelLockedItem[n].SetActive(false);
                }
                else if (int.Parse(s_Main_RANK_ID) > n_RankValue)
                {
                    string s_Data_ForceUnlock = DataIO.instance.LoadData("com.brilavel.level_" + n_LevelId + "_force_unlocked", false);
                    if (s_Data_ForceUnlock == "1")
                    {
                        go_LevelLockedItem[n].SetActive(false);
                    }
                    else if (s_Data_ForceUnlock == string.Empty || s_Data_ForceUnlock == "0" || s_Data_ForceUnlock == null)
                    {
                        go_LevelLockedItem[n].SetActive(true);
                        txt_LockedLevelRankRequired[n].text = rs_RankSystem.s_RankTitle + "\n" + s_Main_RANK_ID;
                        CustomMainGameManager _MainGame = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
                        // The gem price is shown only outside the ad-only version; in that version
                        // a locked level offers no purchase.
                        if (!_MainGame.b_AdOnlyVersion)
                        {
                            go_LevelLockedGemItems[n].SetActive(true);
                            go_LevelLockedGemItemsText[n].text = s_Main_GEM_COST_ID;
                        }
                    }
                }
            }

            // Saved star count per level: empty, null or "0" hides all three stars, and "1" to "3"
            // shows that many. Any other value leaves the stars as they were.
            string s_Data_Star = DataIO.instance.LoadData("level_" + n_LevelId, false);

            if (s_Data_Star == string.Empty || s_Data_Star == null || s_Data_Star == "0")
            {
                img_LevelStar1[n].gameObject.SetActive(false);
                img_LevelStar2[n].gameObject.SetActive(false);
                img_LevelStar3[n].gameObject.SetActive(false);
            }
            else if (s_Data_Star == "1")
            {
                img_LevelStar1[n].gameObject.SetActive(true);
                img_LevelStar2[n].gameObject.SetActive(false);
                img_LevelStar3[n].gameObject.SetActive(false);
            }
            else if (s_Data_Star == "2")
            {
                img_LevelStar1[n].gameObject.SetActive(true);
                img_LevelStar2[n].gameObject.SetActive(true);
                img_LevelStar3[n].gameObject.SetActive(false);
            }
            else if (s_Data_Star == "3")
            {
                img_LevelStar1[n].gameObject.SetActive(true);
                img_LevelStar2[n].gameObject.SetActive(true);
                img_LevelStar3[n].gameObject.SetActive(true);
            }


        }
    }


    /// <summary>
    /// n_LevelID is 1-based, matching the level_N keys, so every array read subtracts one. The lock
    /// test uses the overlay state set by ResetView. An unlocked level opens the confirm screen,
    /// and a locked one shakes the tile or offers a gem unlock, depending on the version.
    /// </summary>
    public void btn_LevelSelection(int n_LevelID)
    {

        if (!go_LevelLockedItem[n_LevelID- 1].activeSelf)
        {
            //unlocked
            go_StatsScreen.SetActive(false);
            go_LevelFinalizationScreen.SetActive(true);

            //position image to start

            img_level_selected.rectTransform.anchoredPosition = new Vector2(0, -500);

            //load sprite
            Sprite sprite = Resources.Load<Sprite>("img_level_" + n_LevelID);
            img_level_selected.sprite = sprite;

            iTween.ValueTo(img_level_selected.rectTransform.gameObject,
                iTween.Hash("from", img_level_selected.rectTransform.anchoredPosition,
                "to", new Vector2(0, -26),
                "time", 1f,
                "onupdatetarget", gameObject,
                "onupdate", "MoveGuiElement"
                ));

            txt_level_selected_name.text = txt_LevelNames[n_LevelID - 1].text;

            //Button
            string s_LevelToStart = "level_" + n_LevelID.ToString();
            // Removing old listeners first means Play starts only the most recently picked level,
            // not every level chosen before.
            btn_PlayLevel.onClick.RemoveAllListeners();
            btn_PlayLevel.onClick.AddListener(delegate { StartLevel(s_LevelToStart); });


			AudioSource _Sound = Monetizer.instance.gameObject.GetComponent<AudioSource> ();
			_Sound.PlayOneShot (Monetizer.instance.audioclip_ClickSound);
        }
        else
        {
            go_StatsScreen.SetActive(true);

            CustomMainGameManager _MainGame = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
            if (_MainGame.b_AdOnlyVersion)
            {
                //ads
                AudioSource _Sound = Monetizer.instance.gameObject.GetComponent<AudioSource> ();
				_Sound.PlayOneShot (Monetizer.instance.audioclip_Error);

				iTween.ShakePosition(go_LevelItems[n_LevelID - 1].gameObject, new Vector3(-1, -1, -1), 0.1f);
            }
            else if (!_MainGame.b_AdOnlyVersion)
            {
                //gems

                string[] s_Data = Monetizer.instance.GetProductData("com.brilavel.level_" + n_LevelID);
                if (s_Data != null)
                {
                    string s_Main_RANK_ID = s_Data[1];
                    string s_Main_GEM_COST_ID = s_Data[6];

					AudioSource _Sound = Monetizer.instance.gameObject.GetComponent<AudioSource> ();
					_Sound.PlayOneShot (Monetizer.instance.audioclip_Error);

                    //etner gems
                    msgbox_ReferenceSecondary.CreateMessageBox("Level Locked!",

                    "#57a01aff", "#f3f7e9ff", "#ffffffff", "message_with_image",
                    "You require RANK " + s_Main_RANK_ID + " to unlock this level. Would you like to unlock now with " + s_Main_GEM_COST_ID + " Gems?",
                    "#63a935ff",
                    "You require RANK " + s_Main_RANK_ID + " to unlock this level. Would you like to unlock now with " + s_Main_GEM_COST_ID + " Gems?",
                    "#63a935ff",
                    "img_level_" + n_LevelID, s_Main_GEM_COST_ID, "#63a935ff",
                    "confirm_cancel", "YES", "#e2f4daff", "#84bb29ff", "CANCEL", "#ffffffff", "#880000ff",
                    "bg_sample", "614334",
                    "ForceRankUnlockOfLevel", string.Empty, "gems"
                    );

                    msgbox_ReferenceSecondary.gameObject.SetActive(true);
                    iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1, -1, -1), 0.1f);

                    _MainGame.s_VirtualItemIDToPurchase = "com.brilavel.level_" + n_LevelID;
                }
            }
        }
    }

    /// <summary>
    /// Raises the play count and sets the key ending "_playing" to "0", which gives
    /// GamePlayLockCheck the count and state it needs to apply the next lock threshold when this
    /// screen is shown again. Analytics groups counts of 4 and above into "4+".
    /// </summary>
    public void StartLevel(string s_LevelToStart)
    {

        string Data = DataIO.instance.LoadData("c2IE7YfRTc_1", false);

        int newVal = int.Parse(Data) + 1;

        DataIO.instance.SaveData("c2IE7YfRTc_1", newVal.ToString(), false);
        if (newVal < 4)
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Total Game Plays", newVal.ToString());
        }
        else if (newVal >= 4)
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Total Game Plays", "4+");
        }


        DataIO.instance.SaveData("c2IE7YfRTc_1_playing", "0", false);

        go_LoadingScreen.SetActive(true);
        CustomMainGameManager _MainGame = GameObject.Find ("CustomMainGameManager").GetComponent<CustomMainGameManager>();
        _MainGame.EndMenuLevel();

        // The stored character index is zero-based: a stored "0" saves "Character_1".
        int n_CharacterID = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p", false)) + 1;
        DataIO.instance.SaveData("c2IE7YfRTc_6", "Character_" + n_CharacterID, false);

        // The scene name is the "level_N" string captured when the level was picked.
        SceneManager.LoadScene(s_LevelToStart);
    }

    /// <summary>
    /// Called by iTween on each animation step with the tweened position.
    /// </summary>
    public void MoveGuiElement(Vector2 position)
    {
        img_level_selected.rectTransform.anchoredPosition = position;
    }

    /// <summary>
    /// Returns from the confirm screen to the stats screen without starting a level.
    /// </summary>
    public void btn_CloseLevelFinalizationScreen()
    {
        go_StatsScreen.SetActive(true);
        go_LoadingScreen.SetActive(false);
        go_LevelFinalizationScreen.SetActive(false);
    }

    public void btn_CloseGameAndLevelSelect()
    {
        go_StatsScreen.SetActive(true);
        go_LoadingScreen.SetActive(false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Number of level tiles, set in ResetView and used as the loop bound over the parallel level
    /// arrays.
    /// </summary>
    public int n_TotalLevels;

}
