/*
 * Runs the race-side logic of the game manager and rebuilds saved player data. A start routine
 * waits one frame, then branches on the active scene: in the main menu it reports days since the
 * last launch and resets two counters, and in a level it applies the active car's body and rim
 * textures to player1 and resets the boost HUD. During a race, coin, checkpoint and boost
 * callbacks update counters kept through DataIO, and EndOfLevelGameplayCompleted reads those
 * counters to grade the race in stars. iTween moves the top HUD through the MoveGuiElement
 * callback, and RecreateNewPlayerPrefs wipes PlayerPrefs and writes default values for a fixed set
 * of keys.
 */
using UnityEngine;
using System.Collections;
using MoreMountains.HighroadEngine;
using EasyRoads3D;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class CustomMainGameManager: MonoBehaviour {

    /// <summary>
    /// Coroutine that does scene setup one frame late, so other objects in the scene have already
    /// run their own start-up before the textures and HUD are touched.
    /// </summary>
    IEnumerator	DelayedStart()
	{
		// Yielding 0 resumes on the next frame; everything below runs only after that frame has
		// passed.
		yield return 0;

        UpdateBuildDialogs();

        // Get scene name.
        Scene MainScene = SceneManager.GetActiveScene();

        // The menu branch matches the exact scene name, while the level branch below matches any
        // name containing the level prefix, so the tutorial scene also takes the level path.
        if (MainScene.name == "2_MainMenu")
        {
            // Reported only for whole days from 1 to 9 as a number, or as one shared bucket from
            // 10 up; a result of 0 (opened again on the same day) or below sends nothing.
            int DaysLastOpened = Monetizer.instance.TimeInDaysSinceLastTimeAppWasOpened();

            // Example: a result of 4 sends "4", a result of 12 sends "10+", a result of 0 sends
            // nothing.
            if(DaysLastOpened < 10 && DaysLastOpened >= 1)
            {
                DataIO.instance.AnalyticsUpdate("App Data", "Days Since Last Opened", DaysLastOpened.ToString());
            }
            else if (DaysLastOpened >= 10)
            {
                DataIO.instance.AnalyticsUpdate("App Data", "Days Since Last Opened", "10+");
            }

            // The stored counter is parsed with int.Parse, which throws a FormatException if the
            // saved text is not an integer.
            string s_Key = "com.brilavel.free_gold_1";
            // Both conditions must hold: the counter has reached 3 or more and at least one day
            // has passed since the last launch; only then does it go back to "0".
            if (int.Parse(DataIO.instance.LoadData(s_Key, false)) >= 3 &&
                Monetizer.instance.TimeInDaysSinceLastTimeAppWasOpened() >= 1)
            {
                DataIO.instance.SaveData(s_Key, "0", false);
            }

            // Same rule as the previous key: a value of 3 or more is cleared to "0" once a day has
            // passed.
            s_Key = "com.brilavel.free_lives_1";
            if (int.Parse(DataIO.instance.LoadData(s_Key, false)) >= 3 &&
                Monetizer.instance.TimeInDaysSinceLastTimeAppWasOpened() >= 1)
            {
                DataIO.instance.SaveData(s_Key, "0", false);
            }


        }
        else if (MainScene.name.Contains("level_"))
        {
            // The tutorial opens with step 1, and the flags for steps 3, 4 and 5 are cleared so
            // each of those steps can fire once in this run of the level.
            if (MainScene.name == "level_tutorial")
            {
                TutorialStep(1);

                b_TutorialShown_3 = false;
                b_TutorialShown_4 = false;
                b_TutorialShown_5 = false;
            }

            // The stored active car index is zero-based, while the car texture keys are one-based;
            // with the default "0" written by RecreateNewPlayerPrefs this gives car 1 and the keys
            // ending "_1_1" and "_1_2".
            int n_IndexOfActiveCar = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p", false)) + 1;
            // Every object tagged as a car body is found, but only the one whose direct parent is
            // named player1 is retextured, so other racers keep their own look.
            GameObject[] go_CharacterBodies = GameObject.FindGameObjectsWithTag("character_body");
            foreach (GameObject go_CharacterBody in go_CharacterBodies)
            {
                // transform.parent is assumed to exist; a tagged object placed at the scene root
                // would make this line throw.
                if (go_CharacterBody.transform.parent.name == "player1")
                {
                    // Suffix _1 holds the body texture name for the car slot.
                    string s_Key = "6xS07VzQuo" + "_" + n_IndexOfActiveCar + "_1";
                    string value = DataIO.instance.LoadData(s_Key, false);
                    // Resources.Load returns null when no asset exists under Materials with that
                    // name, and the as-cast also yields null for a non-texture asset, leaving the
                    // material with no main texture. Reading .material gives this renderer its own
                    // material instance, so the change does not touch the shared asset.
                    go_CharacterBody.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Materials/" + value) as Texture;
                }
            }
            // Rims follow the same player1-only rule as bodies, reading the texture name from
            // suffix _2 of the same car slot.
            GameObject[] go_CharacterRims = GameObject.FindGameObjectsWithTag("character_rim");
            foreach (GameObject go_CharacterRim in go_CharacterRims)
            {
                if (go_CharacterRim.transform.parent.name == "player1")
                {
                    string s_Key = "6xS07VzQuo" + "_" + n_IndexOfActiveCar + "_2";
                    string texture_name = DataIO.instance.LoadData(s_Key, false);

                    go_CharacterRim.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Materials/" + texture_name) as Texture;
                }
            }

            // Resets the race HUD: gold text at zero, boost button hidden, boost state and
            // counters cleared, total boost time at 5 and the boost bar full.
            txt_gold_ui.text = "0";
            go_BoostButton.SetActive(false);
            n_BoostCounter = 0;
            b_DoingBoost = false;
            n_BoostFrameCounter = 0;
            n_TotalBoostTime = 5;

        
            prg_Booster.SetValueF(1.0f);
        }

    }


    /// <summary>
    /// Starts a boost: counts the use in storage, hides the button, sets b_DoingBoost and refills
    /// the bar.
    /// </summary>
    public void BoostStarted()
    {
        // The value under this key is read back at the end of the level together with the other
        // race counters under the same prefix.
        int n_BoostCounterCount = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_5", false));
        n_BoostCounterCount++;
        DataIO.instance.SaveData("c2IE7YfRTc_5", n_BoostCounterCount.ToString(), false);

        go_BoostButton.SetActive(false);
        n_BoostCounter = 0;
        // While b_DoingBoost is true, BoosterCoinCollectedWhilePlayingGame does not show the boost
        // button again.
        b_DoingBoost = true;
        n_BoostFrameCounter = 0;
        n_ProgressCounter = 0;

       
        prg_Booster.SetValueF(1.0f);

    }

    /// <summary>
    /// Ends a boost by clearing the same state BoostStarted sets and telling the player car to stop
    /// boosting.
    /// </summary>
    public void EndBoost()
    {
        n_BoostCounter = 0;
        b_DoingBoost = false;
        n_BoostFrameCounter = 0;
        n_ProgressCounter = 0;

        // GameObject.Find returns null when no active object is named player1, and the
        // GetComponent call then throws; this also needs a BaseController on that object.
        BaseController bc = GameObject.Find("player1").GetComponent<BaseController>();
        bc.EndBoost();

        // Reset out bar UI.
        prg_Booster.SetValueF(1.0f);

        // Tweens the top HUD from where it is back to y = -30 over one second. iTween calls the
        // method named in "onupdate" on this object each update with the current Vector2, so that
        // name must match MoveGuiElement.
        iTween.ValueTo(rt_TopHud.gameObject, iTween.Hash("from", rt_TopHud.anchoredPosition, "to", new Vector2(0, -30), "time", 1.0f, "onupdatetarget", gameObject, "onupdate", "MoveGuiElement"));

    }


    /// <summary>
    /// iTween callback that applies each interpolated anchored position to the top HUD; it is
    /// reached by name, so renaming it or changing its Vector2 parameter stops the HUD slides.
    /// </summary>
    public void MoveGuiElement(Vector2 position)
    {
        rt_TopHud.anchoredPosition = position;
    }


    /// <summary>
    /// In the tutorial, checkpoint 1 triggers step 5 once per run; any other checkpoint number or
    /// scene does nothing here.
    /// </summary>
    public void CheckpointHit(int n_CheckpointNumber)
    {
        Scene activeScene = SceneManager.GetActiveScene();
        if (activeScene.name == "level_tutorial" &&
            b_TutorialShown_5 == false && n_CheckpointNumber == 1)
        {
            b_TutorialShown_5 = true;
            TutorialStep(5);
        }
    }

    /// <summary>
    /// Handles the player picking up a booster coin: tutorial step 3 on the first pickup, a stored
    /// count increment, hiding the coin and, when not boosting, showing the boost button.
    /// </summary>
    public void BoosterCoinCollectedWhilePlayingGame(GameObject obj_booster_coin)
    {
        Scene activeScene = SceneManager.GetActiveScene();
        if (activeScene.name == "level_tutorial" &&
            b_TutorialShown_3 == false)
        {
            b_TutorialShown_3 = true;
            TutorialStep(3);
        }

        // Update Bootser Coins.
        int n_Boosters = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_4", false));
        n_Boosters++;
        DataIO.instance.SaveData("c2IE7YfRTc_4", n_Boosters.ToString(), false);

        // Hide object.
        obj_booster_coin.SetActive(false);

        // Display Boost Button.
        if(b_DoingBoost == false)
        {
            // Button and HUD slide only happen when no boost is running; a coin taken mid-boost is
            // still counted but shows no button and plays no sound.
            go_BoostButton.SetActive(true);
            // Slides the top HUD down to y = -100 over one second, the reverse of the slide in
            // EndBoost back to -30.
            iTween.ValueTo(rt_TopHud.gameObject, iTween.Hash("from", rt_TopHud.anchoredPosition, "to", new Vector2(0, -100), "time", 1.0f, "onupdatetarget", gameObject, "onupdate", "MoveGuiElement"));

            // Play sound effect.
            AudioSource source = gameObject.GetComponent<AudioSource>();
            // Stop cuts any clip still playing on this source before the pickup sound starts.
            source.Stop();
            source.PlayOneShot(audioclip_BoostCoinCollected);

        }

    }

    /// <summary>
    /// Handles a gold coin for the player: tutorial step 4 on the first pickup, a stored gold
    /// increment, the HUD total and a sound.
    /// </summary>
    public void GoldCoinCollectedWhilePlayingGame(GameObject obj_Coin)
    {
        Scene activeScene = SceneManager.GetActiveScene();
        if (activeScene.name == "level_tutorial" &&
            b_TutorialShown_4 == false)
        {
            b_TutorialShown_4 = true;
            TutorialStep(4);
        }

        // Hide object.
        obj_Coin.SetActive(false);

        // Update gold coins.
        int n_Coins = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_2", false));
        n_Coins++;
        DataIO.instance.SaveData("c2IE7YfRTc_2", n_Coins.ToString(), false);

        // Update coin count on the HUD.
        txt_gold_ui.text = n_Coins.ToString();

        // Play sound effect.
        AudioSource source = Monetizer.instance.gameObject.GetComponent<AudioSource>();
        source.Stop();
        source.PlayOneShot(audioclip_GoldCoinCollected);

    }

    /// <summary>
    /// Another racer's gold pickup only hides the coin; no count, HUD or sound changes.
    /// </summary>
    public void GoldCoinCollectedWhilePlayingGameByOtherPlayer(GameObject obj_Coin)
    {
        // Hide object.
        obj_Coin.SetActive(false);
    }


    /// <summary>
    /// Another racer's booster pickup hides the coin and plays the booster sound on this object's
    /// source, but does not change the player's stored count or boost button.
    /// </summary>
    public void BoosterCoinCollectedWhilePlayingGameByOtherPlayer(GameObject obj_booster_coin)
    {
        // Hide object.
        obj_booster_coin.SetActive(false);

        // Play sound effect.
        AudioSource source = gameObject.GetComponent<AudioSource>();
        source.Stop();
        source.PlayOneShot(audioclip_BoostCoinCollected);
    }


    /// <summary>
    /// Deletes every PlayerPrefs entry and writes default values for a fixed set of keys. Any key
    /// read elsewhere with int.Parse that is not written here has no value after this reset.
    /// </summary>
    public void RecreateNewPlayerPrefs()
    {
        // Clear all player prefs
        PlayerPrefs.DeleteAll();

        // Each of these keys starts at "0" so later integer parsing of it succeeds.
        DataIO.instance.SaveData("hH119k4Nye", "0", false);
        DataIO.instance.SaveData("y9x6Dz76y7", "0", false);
        DataIO.instance.SaveData("M9uT1sqdY9", "0", false);
        DataIO.instance.SaveData("E1a69L7Qoq", "0", false);
        DataIO.instance.SaveData("xT7Ln1VYAt", "0", false);

        string s_MapLevelKey = "C5j85iPWOc";
        // Four numbered entries under one prefix, suffixes _1 to _4, all at "0".
        DataIO.instance.SaveData(s_MapLevelKey + "_1", "0", false);
        DataIO.instance.SaveData(s_MapLevelKey + "_2", "0", false);
        DataIO.instance.SaveData(s_MapLevelKey + "_3", "0", false);
        DataIO.instance.SaveData(s_MapLevelKey + "_4", "0", false);

        DataIO.instance.SaveData("hB6wSCv9FJ", "0", false);
        DataIO.instance.SaveData("Nk32H4eVUt_1", "0", false);
        DataIO.instance.SaveData("Pq0Y0DAA1a_1", "0", false);
        DataIO.instance.SaveData("C9t8cR0HOH", "0", false);
        DataIO.instance.SaveData("V0dMpPrsz8", "0", false);
        DataIO.instance.SaveData("Ky09nxQDLT", "0", false);
        DataIO.instance.SaveData("Sh8252uvej", "0", false);
        DataIO.instance.SaveData("S4UaC6E07m", "0", false);
        DataIO.instance.SaveData("Sb03s9Pvs2", "0", false);
        DataIO.instance.SaveData("n8eS3a0GE5", "0", false);
        DataIO.instance.SaveData("Le11GSfZuR", "0", false);
        DataIO.instance.SaveData("GpT87Eu27K", "0", false);
        DataIO.instance.SaveData("aF38bKSOlx_1", "0", false);
        DataIO.instance.SaveData("Tr955ovxQx", "0", false);
        DataIO.instance.SaveData("jNz6vG7cyh", "0", false);

        string s_SlotKey = "42qIVzrCtU";
        // The slot key and its suffixed entries start at "0", except the _l entry, which starts at
        // "1".
        DataIO.instance.SaveData(s_SlotKey, "0", false);
        DataIO.instance.SaveData(s_SlotKey + "_ot", "0", false);
        DataIO.instance.SaveData(s_SlotKey + "_pid", "0", false);
        DataIO.instance.SaveData(s_SlotKey + "_l", "1", false);
        DataIO.instance.SaveData(s_SlotKey + "_jm", "0", false);
        DataIO.instance.SaveData(s_SlotKey + "_av", "0", false);
        DataIO.instance.SaveData(s_SlotKey + "_ss", "0", false);
        DataIO.instance.SaveData(s_SlotKey + "_pd", "0", false);

        // Active car index.
        DataIO.instance.SaveData("5vN7v4MD6p", "0", false);
        DataIO.instance.SaveData("By7h6LjVUL", "10", false);

        // Writes "0" to five numbered keys, suffixes 1 to 5.
        for (int n_Index = 1; n_Index <= 5; n_Index++)
        {
            DataIO.instance.SaveData("2fGVR6WIea_" + n_Index, "0", false);
        }

        // Each car slot N uses keys of the form prefix_N_suffix: _1 is the body texture name and
        // _2 the rim texture name that DelayedStart loads from Resources/Materials, followed by
        // numeric fields _3, _4, _5, _A, _ot, _pid and _l.
        string s_CarKey = "6xS07VzQuo";

        // Car 1.
        DataIO.instance.SaveData(s_CarKey + "_" + 1 + "_1", "com.brilavel.car_1_blue", false);
        // Cars 1 to 5 get a default body and rim texture name; cars 6 to 10 below get "0" in those
        // fields.
        DataIO.instance.SaveData(s_CarKey + "_" + 1 + "_2", "com.brilavel.car_1_rim1", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 1 + "_3", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 1 + "_4", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 1 + "_5", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 1 + "_A", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 1 + "_ot", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 1 + "_pid", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 1 + "_l", "1", false);

        // Car 2.
        DataIO.instance.SaveData(s_CarKey + "_" + 2 + "_1", "com.brilavel.car_2_blue", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 2 + "_2", "com.brilavel.car_2_rim1", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 2 + "_3", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 2 + "_4", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 2 + "_5", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 2 + "_A", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 2 + "_ot", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 2 + "_pid", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 2 + "_l", "1", false);

        // Car 3.
        DataIO.instance.SaveData(s_CarKey + "_" + 3 + "_1", "com.brilavel.car_3_blue", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 3 + "_2", "com.brilavel.car_3_rim1", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 3 + "_3", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 3 + "_4", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 3 + "_5", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 3 + "_A", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 3 + "_ot", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 3 + "_pid", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 3 + "_l", "1", false);

        // Car 4.
        DataIO.instance.SaveData(s_CarKey + "_" + 4 + "_1", "com.brilavel.car_4_blue", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 4 + "_2", "com.brilavel.car_4_rim1", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 4 + "_3", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 4 + "_4", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 4 + "_5", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 4 + "_A", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 4 + "_ot", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 4 + "_pid", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 4 + "_l", "1", false);

        // Car 5.
        DataIO.instance.SaveData(s_CarKey + "_" + 5 + "_1", "com.brilavel.car_5_blue", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 5 + "_2", "com.brilavel.car_5_rim1", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 5 + "_3", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 5 + "_4", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 5 + "_5", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 5 + "_A", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 5 + "_ot", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 5 + "_pid", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 5 + "_l", "1", false);

        // Car 6.
        DataIO.instance.SaveData(s_CarKey + "_" + 6 + "_1", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 6 + "_2", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 6 + "_3", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 6 + "_4", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 6 + "_5", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 6 + "_A", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 6 + "_ot", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 6 + "_pid", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 6 + "_l", "1", false);

        // Car 7.
        DataIO.instance.SaveData(s_CarKey + "_" + 7 + "_1", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 7 + "_2", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 7 + "_3", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 7 + "_4", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 7 + "_5", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 7 + "_A", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 7 + "_ot", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 7 + "_pid", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 7 + "_l", "1", false);

        // Car 8.
        DataIO.instance.SaveData(s_CarKey + "_" + 8 + "_1", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 8 + "_2", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 8 + "_3", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 8 + "_4", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 8 + "_5", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 8 + "_A", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 8 + "_ot", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 8 + "_pid", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 8 + "_l", "1", false);

        // Car 9.
        DataIO.instance.SaveData(s_CarKey + "_" + 9 + "_1", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 9 + "_2", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 9 + "_3", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 9 + "_4", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 9 + "_5", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 9 + "_A", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 9 + "_ot", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 9 + "_pid", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 9 + "_l", "1", false);

        // Car 10.
        DataIO.instance.SaveData(s_CarKey + "_" + 10 + "_1", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 10 + "_2", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 10 + "_3", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 10 + "_4", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 10 + "_5", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 10 + "_A", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 10 + "_ot", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 10 + "_pid", "0", false);
        DataIO.instance.SaveData(s_CarKey + "_" + 10 + "_l", "1", false);

        // Twenty numbered slots, 1 to 20, are set to an empty string rather than "0".
        for (int n_Slot = 1; n_Slot <= 20; n_Slot++)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_" + n_Slot, string.Empty, false);
        }

        // Under this prefix, _2, _3, _4, _5 and _7 are the race counters that the coin and boost
        // methods update and EndOfLevelGameplayCompleted reads; _6 holds a text value, not a
        // number.
        string s_LevelKey = "c2IE7YfRTc";
        DataIO.instance.SaveData(s_LevelKey + "_" + 1, "0", false);
        DataIO.instance.SaveData(s_LevelKey + "_" + 1 + "_A", "0", false);
        DataIO.instance.SaveData(s_LevelKey + "_" + 1 + "_ot", "0", false);
        DataIO.instance.SaveData(s_LevelKey + "_" + 1 + "_pid", "0", false);
        DataIO.instance.SaveData(s_LevelKey + "_" + 1 + "_l", "1", false);
        DataIO.instance.SaveData(s_LevelKey + "_" + 1 + "_playing", "0", false);
        DataIO.instance.SaveData(s_LevelKey + "_2", "0", false);
        DataIO.instance.SaveData(s_LevelKey + "_3", "0", false);
        DataIO.instance.SaveData(s_LevelKey + "_4", "0", false);
        DataIO.instance.SaveData(s_LevelKey + "_5", "0", false);
        DataIO.instance.SaveData(s_LevelKey + "_6", "Character_1", false);
        DataIO.instance.SaveData(s_LevelKey + "_7", "0", false);

        // Build.
        DataIO.instance.SaveData("hFirseL", "0", false);
        // Stores the current build version from s_VersionCode after the wipe.
        DataIO.instance.SaveData("dsVEah8fei", s_VersionCode, false);
    }



    /// <summary>
    /// Shows the end panel, reports the gold bucket, keeps the best star result under the scene
    /// name and starts the end-screen animations. Ads follow only outside the tutorial.
    /// </summary>
    public void EndOfLevelGameplayCompleted()
    {
        // Needs an active object named RaceManager carrying a RaceManager component; otherwise
        // GetComponent is called on null and throws.
        RaceManager RM = GameObject.Find("RaceManager").GetComponent<RaceManager>();
        RM.EndGamePanel.gameObject.SetActive(true);

        int n_Gold = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_2", false));
        int n_Stars = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_3", false));
        int n_BoosterCoins = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_4", false));
        int n_BoostsUsed = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_5", false));
        int n_BonusStar = int.Parse(DataIO.instance.LoadData("c2IE7YfRTc_7", false));
        Scene activeScene = SceneManager.GetActiveScene();

        // Gold is reported in one bucket per scene: below 50, 50-99, 100-199, 200-499 or 500+.
        // Example: 120 gold sends "100-199" under the label built from the scene name.
        if (n_Gold < 50)
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Gold Collected (" + activeScene.name + ")", "Below 50");
        }
        else if (n_Gold >= 50 && n_Gold < 100)
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Gold Collected (" + activeScene.name + ")", "50-99");
        }
        else if (n_Gold >= 100 && n_Gold < 200)
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Gold Collected (" + activeScene.name + ")", "100-199");
        }
        else if (n_Gold >= 200 && n_Gold < 500)
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Gold Collected (" + activeScene.name + ")", "200-499");
        }
        else if (n_Gold >= 500)
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Gold Collected (" + activeScene.name + ")", "500+");
        }


        // Stars are rebuilt from zero: one for a stored bonus star value of exactly 1, one for 150
        // gold or more, one for 3 booster coins or more. Example: bonus 0, gold 180, boosters 2
        // gives 1 star.
        n_Stars = 0;
        if (n_BonusStar == 1)
        {
            n_Stars += 1;
        }
        if (n_Gold >= 150)
        {
            n_Stars += 1;
        }
        if (n_BoosterCoins >= 3)
        {
            n_Stars += 1;
        }
        if (n_Stars >= 3)
        {
            n_Stars = 3;
        }


        // Save stars for tutorial as if all was done.
        if (activeScene.name == "level_tutorial")
        {
            // Overrides the computed count, so the tutorial always records 3 stars whatever was
            // collected.
            n_Stars = 3;
        }

        // This race's stars go to the race result key for the star reveal. The level keeps its
        // best result, so a replay with fewer stars does not lower it.
        DataIO.instance.SaveData("c2IE7YfRTc_3", n_Stars.ToString(), false);
        // Parses the best stored result for this scene; example: a stored "2" and a new result of
        // 1 leaves the level at 2, while a new result of 3 replaces it.
        if (n_Stars > int.Parse(DataIO.instance.LoadData(activeScene.name, false)))
        {
            DataIO.instance.SaveData(activeScene.name, n_Stars.ToString(), false);
        }


        // Disable joystick and keep it, so we can use it on 2nd window.
        go_GameControllerEasyTouch.SetActive(false);

        // Make sure to start counting up the gold coins which were collected.
        b_End_GoldCountUp = true;

        // Animate stars, buttons and final graphic elements.
        b_StartEndOfLevelScreenFinalization = true;

        // An interstitial is requested only when b_AdOnlyVersion is set as well.
        if (activeScene.name != "level_tutorial" && b_AdOnlyVersion)
        {
            Monetizer.instance.ShowInterstitial();
        }
    }


    /// <summary>
    /// Shows two indicator values on the custom main buttons for the selected character index read
    /// from storage; indexes 0 to 4 are handled and any other value changes nothing.
    /// </summary>
    public void UpdateIndicators()
    {
        int n_SelectedCharacter = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p", false));
        if (n_SelectedCharacter == 0)
        {
            // Every branch currently writes the same two numbers, 5 to the first indicator and 10
            // to the second.
            int l_player_speed_value = 5;
            int l_need_gold_under_50_value = 10;


            // Only the button slot is null-checked; the indicator and value arrays are indexed at
            // the same position and must have entries there.
            if (go_BTN_CustomMainButtons[0] != null)
            {
                go_BTN_CustomMainButtons_CustomIndicator[0].SetActive(true);
                go_BTN_CustomMainButtons_CustomIndicatorValue[0].text = l_player_speed_value.ToString();
            }
            if (go_BTN_CustomMainButtons[1] != null)
            {
                go_BTN_CustomMainButtons_CustomIndicator[1].SetActive(true);
                go_BTN_CustomMainButtons_CustomIndicatorValue[1].text =
                    l_need_gold_under_50_value.ToString();
            }
        }
        else if (n_SelectedCharacter == 1)
        {
            int l_player_speed_value = 5;
            int l_need_gold_under_50_value = 10;


            if (go_BTN_CustomMainButtons[0] != null)
            {
                go_BTN_CustomMainButtons_CustomIndicator[0].SetActive(true);
                go_BTN_CustomMainButtons_CustomIndicatorValue[0].text = l_player_speed_value.ToString();
            }
            if (go_BTN_CustomMainButtons[1] != null)
            {
                go_BTN_CustomMainButtons_CustomIndicator[1].SetActive(true);
                go_BTN_CustomMainButtons_CustomIndicatorValue[1].text =
                    l_need_gold_under_50_value.ToString();
            }
        }
        else if (n_SelectedCharacter == 2)
        {
            int l_player_speed_value = 5;
            int l_need_gold_under_50_value = 10;


            if (go_BTN_CustomMainButtons[0] != null)
            {
                go_BTN_CustomMainButtons_CustomIndicator[0].SetActive(true);
                go_BTN_CustomMainButtons_CustomIndicatorValue[0].text = l_player_speed_value.ToString();
            }
            if (go_BTN_CustomMainButtons[1] != null)
            {
                go_BTN_CustomMainButtons_CustomIndicator[1].SetActive(true);
                go_BTN_CustomMainButtons_CustomIndicatorValue[1].text =
                    l_need_gold_under_50_value.ToString();
            }
        }
        else if (n_SelectedCharacter == 3)
        {
            int l_player_speed_value = 5;
            int l_need_gold_under_50_value = 10;


            if (go_BTN_CustomMainButtons[0] != null)
            {
                go_BTN_CustomMainButtons_CustomIndicator[0].SetActive(true);
                go_BTN_CustomMainButtons_CustomIndicatorValue[0].text = l_player_speed_value.ToString();
            }
            if (go_BTN_CustomMainButtons[1] != null)
            {
                go_BTN_CustomMainButtons_CustomIndicator[1].SetActive(true);
                go_BTN_CustomMainButtons_CustomIndicatorValue[1].text =
                    l_need_gold_under_50_value.ToString();
            }
        }
        else if (n_SelectedCharacter == 4)
        {
            int l_player_speed_value = 5;
            int l_need_gold_under_50_value = 10;


            if (go_BTN_CustomMainButtons[0] != null)
            {
                go_BTN_CustomMainButtons_CustomIndicator[0].SetActive(true);
                go_BTN_CustomMainButtons_CustomIndicatorValue[0].text = l_player_speed_value.ToString();
            }
            if (go_BTN_CustomMainButtons[1] != null)
            {
                go_BTN_CustomMainButtons_CustomIndicator[1].SetActive(true);
                go_BTN_CustomMainButtons_CustomIndicatorValue[1].text =
                    l_need_gold_under_50_value.ToString();
            }
        }
    }
}
