/*
 * Runs a coupon window. The claim button stores the typed code and raises a request flag, and the
 * next Update picks it up, uppercases it and checks it against up to twenty codes already recorded
 * on this device. An empty or already recorded code gets an error box at once. Any other code is
 * posted to a server, and CouponCodeCheck waits for the reply, splits it on '~' into result, type
 * and amount, applies the change through Monetizer or DataIO, records the code and shows a message
 * box. The flags bCouponCheckRequested and bDoCheckCouponCode are shared by the button handler,
 * Update, OnEnable and the reply coroutine, and the next claim runs only once both are reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Must sit on the window object itself, because opening and closing the window toggle this
/// component's own GameObject, and OnEnable resets the input, the button and both flags every time
/// the window is shown.
/// </summary>
public class CouponSystem : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector. It supplies the game name posted to the server, hosts the reply
    /// coroutine so the wait survives the window closing, and provides RecreateNewPlayerPrefs for
    /// the data_reset coupon. The error branches do not use it: they look up the manager object by
    /// name to get their AudioSource.
    /// </summary>
    public CustomMainGameManager main_game_code;
    /// <summary>
    /// Source of the typed code. btn_CLAIM empties it as soon as the text is read, so the same text
    /// is not queued twice, and OnEnable empties it again each time the window opens.
    /// </summary>
    public InputField input_coupon;

    /// <summary>
    /// Code of the request in flight. DoCouponCheck stores it as typed, and Update overwrites it
    /// with its uppercase form before comparing or sending, so every later step sees uppercase text
    /// only.
    /// </summary>
    public string sCouponCodeRequested;

    /// <summary>
    /// Label of the claim button. It reads Wait... from the click until a result is shown, and
    /// every path that ends a check, as well as closing the window, sets it back to CLAIM.
    /// </summary>
    public Text txt_ClaimButton;
    /// <summary>
    /// Hidden for one second after each click to block repeated taps. DelayShowButton shows it
    /// again, or OnEnable does if the window was closed during that second.
    /// </summary>
    public Button btn_ClaimButton;

    public string CouponResult;

    /// <summary>
    /// Raised by DoCouponCheck to ask Update for a check. It is lowered only by OnEnable and at the
    /// end of CouponCodeCheck, so after an empty or locally used code it stays true until the next
    /// claim or the next opening of the window.
    /// </summary>
    public bool bCouponCheckRequested;
    /// <summary>
    /// Latch that Update sets when it starts a check, so a request is handled once rather than
    /// every frame while the request flag stays true. DoCouponCheck, OnEnable and the end of
    /// CouponCodeCheck clear it. The empty and already-used branches leave it set, so Update stays
    /// idle until the next claim.
    /// </summary>
    public bool bDoCheckCouponCode;
    public bool bDoShowErrorMessage;

    /// <summary>
    /// Opens a social media page through Application.OpenURL, which hands the address to the system
    /// browser or app. None of the four link handlers touches coupon state, so they work whether or
    /// not a check is running.
    /// </summary>
    public void btn_Facebook_Click()
    {
        Application.OpenURL("https://www.facebook.com/BrilaVelInc/");
    }

    public void btn_Twitter_Click()
    {
        Application.OpenURL("https://twitter.com/brilavel");
    }
    public void btn_Instagram_Click()
    {
        Application.OpenURL("https://www.instagram.com/brilavelinc/");
    }
    public void btn_BrilaVel_Click()
    {
        Application.OpenURL("http://www.brilavel.example");
    }
    /// <summary>
    /// Resets the label before hiding, so the next opening never shows a stale Wait....
    /// Deactivating this GameObject also stops coroutines started on this component, such as
    /// DelayShowButton. CouponCodeCheck is not stopped because it runs on main_game_code, and when
    /// it finishes it sets the label and flags on this inactive component.
    /// </summary>
    public void btn_CloseWindow()
    {
        txt_ClaimButton.text = "CLAIM";  //-- 08/27/2016
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Only activates the window. Clearing the input, showing the button and resetting the flags
    /// happen in OnEnable, which Unity calls on activation, so any other way of activating the
    /// object gets the same reset.
    /// </summary>
    public void ShowSettingsWindow()
    {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs every time the window becomes active, so a request that Update had not yet picked up
    /// when the window closed is dropped rather than checked on reopening.
    /// </summary>
    private void OnEnable()
    {
        input_coupon.text = string.Empty;
        // Closing the window stops DelayShowButton, so the button is shown again here.
        btn_ClaimButton.gameObject.SetActive(true);
        // Clearing both flags leaves Update idle until the next claim. A reply still awaited on
        // main_game_code clears them again when it finishes, which leaves them in the same state.
        bDoCheckCouponCode = false;
        bCouponCheckRequested = false;
    }

    /// <summary>
    /// Polls once per frame for a queued request. Because the work happens here and not in the
    /// click handler, any caller of DoCouponCheck, not only the button, gets the same empty, local
    /// and server checks on the next frame.
    /// </summary>
    private void Update()
    {
        // True only for a fresh request. DoCouponCheck raises the request flag and clears the
        // latch, and the next line sets the latch, so this block runs exactly once per
        // DoCouponCheck call even though the request flag may stay raised for many frames.
        if (bCouponCheckRequested && (bDoCheckCouponCode == false))
        {
            // The latch is set before any other work. The twenty numbered keys read next hold the
            // codes already redeemed on this device, filled in order by
            // UpdateCouponCodeUsedInFile. All twenty are read even when the input turns out to be
            // empty.
            bDoCheckCouponCode = true;

            //-- check coupons
            string coup01 = DataIO.instance.LoadData("G8Lp7o7sR6_1", false);
            string coup02 = DataIO.instance.LoadData("G8Lp7o7sR6_2", false);
            string coup03 = DataIO.instance.LoadData("G8Lp7o7sR6_3", false);
            string coup04 = DataIO.instance.LoadData("G8Lp7o7sR6_4", false);
            string coup05 = DataIO.instance.LoadData("G8Lp7o7sR6_5", false);
            string coup06 = DataIO.instance.LoadData("G8Lp7o7sR6_6", false);
            string coup07 = DataIO.instance.LoadData("G8Lp7o7sR6_7", false);
            string coup08 = DataIO.instance.LoadData("G8Lp7o7sR6_8", false);
            string coup09 = DataIO.instance.LoadData("G8Lp7o7sR6_9", false);
            string coup10 = DataIO.instance.LoadData("G8Lp7o7sR6_10", false);
            string coup11 = DataIO.instance.LoadData("G8Lp7o7sR6_11", false);
            string coup12 = DataIO.instance.LoadData("G8Lp7o7sR6_12", false);
            string coup13 = DataIO.instance.LoadData("G8Lp7o7sR6_13", false);
            string coup14 = DataIO.instance.LoadData("G8Lp7o7sR6_14", false);
            string coup15 = DataIO.instance.LoadData("G8Lp7o7sR6_15", false);
            string coup16 = DataIO.instance.LoadData("G8Lp7o7sR6_16", false);
            string coup17 = DataIO.instance.LoadData("G8Lp7o7sR6_17", false);
            string coup18 = DataIO.instance.LoadData("G8Lp7o7sR6_18", false);
            string coup19 = DataIO.instance.LoadData("G8Lp7o7sR6_19", false);
            string coup20 = DataIO.instance.LoadData("G8Lp7o7sR6_20", false);

            // Uppercasing makes matching case-insensitive for the player: 'abc12' and 'ABC12' are
            // both compared and sent as 'ABC12'. Because this same uppercase string is passed to
            // CouponCodeCheck and then to UpdateCouponCodeUsedInFile, the stored list and this
            // comparison use the same form.
            sCouponCodeRequested = sCouponCodeRequested.ToUpper();

            // The empty test must come before the list comparison. Unused slots hold empty
            // strings, so an empty input would otherwise equal a free slot and be reported as
            // already used, for example on a fresh install where all twenty slots are empty.
            if (sCouponCodeRequested == string.Empty)
            {
                // The error sound plays through the AudioSource on the scene object named
                // CustomMainGameManager, found by name each time. This path needs an active object
                // with exactly that name that carries both that component and an AudioSource.
                var main_game_manager_obj = GameObject.Find("CustomMainGameManager");
                CustomMainGameManager custom_mg_mgr = main_game_manager_obj.GetComponent<CustomMainGameManager>();
                AudioSource obj_audio_source = custom_mg_mgr.gameObject.GetComponent<AudioSource>();

                obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_Error);

                // Every box this class builds uses the same 24-entry layout whose slots are
                // labelled beside them. Between boxes only the title in slot 0 and the text in
                // slots 5 and 7 change, and the same text always goes in both message slots.
                string[] sStringsToPass = new string[24];
                sStringsToPass[0] = "Coupon Code Error";
                sStringsToPass[1] = "#57a01aff"; //-- title bar color
                sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                sStringsToPass[3] = "#ffffffff"; //-- title text color

                sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                sStringsToPass[5] = "You have entered an empty coupon code. Please try again."; //-- message for all

                sStringsToPass[6] = "#63a935ff"; //-- message panel color

                sStringsToPass[7] = "You have entered an empty coupon code. Please try again."; //-- message for type message only just to follow the index type, but can be empty as well
                sStringsToPass[8] = "#63a935ff"; //-- message panel

                sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                sStringsToPass[13] = "OK"; //-- ok button text

                sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                sStringsToPass[16] = "NO"; //-- just a reference for no text
                sStringsToPass[17] = "#ffffffff"; //-- no button color

                sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                sStringsToPass[19] = "bg_sample"; //-- image backdrop

                sStringsToPass[20] = "2873459"; //-- reward amount

                sStringsToPass[21] = string.Empty;
                sStringsToPass[22] = string.Empty;
                sStringsToPass[23] = string.Empty;

                // The box is filled first and activated after, so it appears with its new text.
                // Error boxes then get a short iTween shake of a tenth of a second; success boxes
                // appear without one.
                Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);

                iTween.ShakePosition(Monetizer.instance.msgbox_Reference.gameObject, new Vector3(-1.0f, -1.0f, -1.0f), 0.1f);
                // Only the label is reset here. Both flags stay set, so Update skips every later
                // frame until the next claim calls DoCouponCheck or the window is reopened.
                txt_ClaimButton.text = "CLAIM";
            }
            else if ((coup01 != sCouponCodeRequested) && (coup02 != sCouponCodeRequested) && (coup03 != sCouponCodeRequested) && (coup04 != sCouponCodeRequested) && (coup05 != sCouponCodeRequested) &&
                     (coup06 != sCouponCodeRequested) && (coup07 != sCouponCodeRequested) && (coup08 != sCouponCodeRequested) && (coup09 != sCouponCodeRequested) && (coup10 != sCouponCodeRequested) &&
                     (coup11 != sCouponCodeRequested) && (coup12 != sCouponCodeRequested) && (coup13 != sCouponCodeRequested) && (coup14 != sCouponCodeRequested) && (coup15 != sCouponCodeRequested) &&
                     (coup16 != sCouponCodeRequested) && (coup17 != sCouponCodeRequested) && (coup18 != sCouponCodeRequested) && (coup19 != sCouponCodeRequested) && (coup20 != sCouponCodeRequested))
            {
                // Reached only when the uppercase code matches none of the twenty recorded codes.
                // The server then decides whether the code is valid, and a code that matches a
                // recorded one never leaves the device.
                WWWForm form = new WWWForm();

                form.AddField("action", "send");

                // The code is sent in its uppercase form, so the server sees the same text that
                // will be recorded locally if the reply is a success.
                form.AddField("coupon", sCouponCodeRequested);
                // The game name comes from the manager set in the Inspector, and it is sent
                // alongside the code in every request.
                form.AddField("gamename", main_game_code.sGameNameForServer);

                // The built-in address is only a default. RemoteSettings.GetString returns the
                // remotely configured value for s_CouponCodeServerLink when one is available and
                // this default otherwise.
                string coupon_url = "http://www.brilavel.example/Mf50y53HSJ/couponcheck.php";
                coupon_url = RemoteSettings.GetString("s_CouponCodeServerLink", coupon_url);

                // Creating the WWW with a form starts the POST at once; the coroutine only waits
                // for it to finish. The uppercase code is passed as an argument rather than read
                // from the field when the reply arrives.
                WWW w = new WWW(coupon_url, form);
                // Runs on the game manager, so closing this window while the reply is awaited
                // does not drop a coupon that the server has already taken.
                main_game_code.StartCoroutine(CouponCodeCheck(w, sCouponCodeRequested));
            }
            else
            {
                // Reached when the code equals one of the twenty recorded codes. No request is
                // made, the error sound and box are shown at once, and as in the empty case both
                // flags stay set until the next claim.
                var main_game_manager_obj = GameObject.Find("CustomMainGameManager");
                CustomMainGameManager custom_mg_mgr = main_game_manager_obj.GetComponent<CustomMainGameManager>();
                AudioSource obj_audio_source = custom_mg_mgr.gameObject.GetComponent<AudioSource>();

                obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_Error);

                string[] sStringsToPass = new string[24];
                // This title differs from the one used when the server reports the code as used.
                // The two messages can be told apart: this one comes from the device's own list,
                // the other from the server.
                sStringsToPass[0] = "Coupon Code Already Used!";
                sStringsToPass[1] = "#57a01aff"; //-- title bar color
                sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                sStringsToPass[3] = "#ffffffff"; //-- title text color

                sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                sStringsToPass[5] = "SORRY! This coupon has already been used!"; //-- message for all

                sStringsToPass[6] = "#63a935ff"; //-- message panel color

                sStringsToPass[7] = "SORRY! This coupon has already been used!"; //-- message for type message only just to follow the index type, but can be empty as well
                sStringsToPass[8] = "#63a935ff"; //-- message panel

                sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                sStringsToPass[13] = "OK"; //-- ok button text

                sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                sStringsToPass[16] = "NO"; //-- just a reference for no text
                sStringsToPass[17] = "#ffffffff"; //-- no button color

                sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                sStringsToPass[19] = "bg_sample"; //-- image backdrop

                sStringsToPass[20] = "2873459"; //-- reward amount

                sStringsToPass[21] = string.Empty;
                sStringsToPass[22] = string.Empty;
                sStringsToPass[23] = string.Empty;

                Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);

                iTween.ShakePosition(Monetizer.instance.msgbox_Reference.gameObject, new Vector3(-1.0f, -1.0f, -1.0f), 0.1f);
                // As in the empty-code branch, only the label returns to CLAIM here; the latch
                // stays set.
                txt_ClaimButton.text = "CLAIM";
            }
        }
    }

    // The code asked for is handed in, so a second claim made while this reply is awaited cannot
    // change which code this reply records as used.
    IEnumerator CouponCodeCheck(WWW w, string sCouponCodeRequested)
    {
        // Local to this run, like the type and amount below. They hold the three '~'-separated
        // parts of the reply once it has been split, and stay empty on the error paths.
        string CouponResult = string.Empty;

        //-- If coupon is verified, we should then know what kind of coupon code it was and what it is supposed to do.

        string CouponType = string.Empty;
        string CouponAmount = string.Empty;

        // Collects either the raw reply text or an 'ERROR: ' line, so the tests below treat a
        // transport failure and an error word sent by the server the same way.
        string message = string.Empty;

        // Suspends until the POST finishes. After that, w.error is null on success and otherwise
        // holds the failure text, which is then prefixed with 'ERROR: '.
        yield return w;
        if (w.error == null)
        {
            message += w.text;
        }
        else
        {
            message += "ERROR: " + w.error + "\n";
        }

        // Any reply that contains the word ERROR, whether built above from w.error or sent by the
        // server itself, shows the connection error box. The test is case-sensitive, so a
        // lowercase 'error' does not count.
        if (message.Contains("ERROR"))
        {
            // As in Update, the sound source is found by object name. Unlike Update's error
            // branches, this path ends with both flags cleared by the lines at the end of the
            // method, so the next claim can run at once.
            var main_game_manager_obj = GameObject.Find("CustomMainGameManager");
            CustomMainGameManager custom_mg_mgr = main_game_manager_obj.GetComponent<CustomMainGameManager>();
            AudioSource obj_audio_source = custom_mg_mgr.gameObject.GetComponent<AudioSource>();

            obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_Error);

            string[] sStringsToPass = new string[24];
            // This is the same box as the no-'~' case below, so the player sees one message
            // whether the network failed or the reply had an unexpected shape.
            sStringsToPass[0] = "Connection Error!";
            sStringsToPass[1] = "#57a01aff"; //-- title bar color
            sStringsToPass[2] = "#f3f7e9ff"; //-- background color
            sStringsToPass[3] = "#ffffffff"; //-- title text color

            sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

            sStringsToPass[5] = "Please check your connection and try again!"; //-- message for all

            sStringsToPass[6] = "#63a935ff"; //-- message panel color

            sStringsToPass[7] = "Please check your connection and try again!"; //-- message for type message only just to follow the index type, but can be empty as well
            sStringsToPass[8] = "#63a935ff"; //-- message panel

            sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
            sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
            sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

            sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
            sStringsToPass[13] = "OK"; //-- ok button text

            sStringsToPass[14] = "#e2f4daff"; //-- OK button color
            sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

            sStringsToPass[16] = "NO"; //-- just a reference for no text
            sStringsToPass[17] = "#ffffffff"; //-- no button color

            sStringsToPass[18] = "#880000ff"; //-- no button shadow color

            sStringsToPass[19] = "bg_sample"; //-- image backdrop

            sStringsToPass[20] = "2873459"; //-- reward amount

            sStringsToPass[21] = string.Empty;
            sStringsToPass[22] = string.Empty;
            sStringsToPass[23] = string.Empty;

            Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
            Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);

            iTween.ShakePosition(Monetizer.instance.msgbox_Reference.gameObject, new Vector3(-1.0f, -1.0f, -1.0f), 0.1f);
        }
        else if ((!message.Contains("ERROR")) && (!message.Contains("~")))
        {
            // A reply without '~' cannot be split into result, type and amount, so it is reported
            // as a connection error too. An empty body or a plain text page from the server lands
            // here.
            var main_game_manager_obj = GameObject.Find("CustomMainGameManager");
            CustomMainGameManager custom_mg_mgr = main_game_manager_obj.GetComponent<CustomMainGameManager>();
            AudioSource obj_audio_source = custom_mg_mgr.gameObject.GetComponent<AudioSource>();

            obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_Error);

            string[] sStringsToPass = new string[24];
            sStringsToPass[0] = "Connection Error!";
            sStringsToPass[1] = "#57a01aff"; //-- title bar color
            sStringsToPass[2] = "#f3f7e9ff"; //-- background color
            sStringsToPass[3] = "#ffffffff"; //-- title text color

            sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

            sStringsToPass[5] = "Please check your connection and try again!"; //-- message for all

            sStringsToPass[6] = "#63a935ff"; //-- message panel color

            sStringsToPass[7] = "Please check your connection and try again!"; //-- message for type message only just to follow the index type, but can be empty as well
            sStringsToPass[8] = "#63a935ff"; //-- message panel

            sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
            sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
            sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

            sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
            sStringsToPass[13] = "OK"; //-- ok button text

            sStringsToPass[14] = "#e2f4daff"; //-- OK button color
            sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

            sStringsToPass[16] = "NO"; //-- just a reference for no text
            sStringsToPass[17] = "#ffffffff"; //-- no button color

            sStringsToPass[18] = "#880000ff"; //-- no button shadow color

            sStringsToPass[19] = "bg_sample"; //-- image backdrop

            sStringsToPass[20] = "2873459"; //-- reward amount

            sStringsToPass[21] = string.Empty;
            sStringsToPass[22] = string.Empty;
            sStringsToPass[23] = string.Empty;

            Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
            Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);

            iTween.ShakePosition(Monetizer.instance.msgbox_Reference.gameObject, new Vector3(-1.0f, -1.0f, -1.0f), 0.1f);
        }
        else
        {
            // StringSplitOptions.None keeps empty fields. 'success~add_gold~1500' gives success,
            // add_gold and 1500, and 'alreadyused~~' gives alreadyused and two empty strings. The
            // reply must carry at least two '~' for indexes 1 and 2 to exist, and any parts after
            // the third are ignored.
            string[] stringSeparators = new string[] { "~" };
            string[] MessageStrings = message.Split(stringSeparators, System.StringSplitOptions.None);

            CouponResult = MessageStrings[0];
            CouponType = MessageStrings[1];
            CouponAmount = MessageStrings[2];



            // An empty first part, as in '~x~y', matches no branch and shows no box. The flags are
            // still reset at the end of the method.
            if (CouponResult != string.Empty)
            {
                // A success reply names the change in its type part and gives its size in the
                // amount part. Each branch below applies the change first, then records the code
                // as used, then builds the message from the amount.
                if (CouponResult == "success")
                {
                    // -- If this is successful, anything can happen. Here's a list of events that can happen:

                    //      a) It will add gold
                    //      b) It will add gems
                    //      c) It will add lives
                    //      d) It will add player_rank
                    //      e) It will add rank_orbs
                    //      f) It will remove gold
                    //      g) It will remove gems
                    //      h) It will remove lives
                    //      i) It will change gold total forcefully.
                    //      j) It will change gems total forcefully.
                    //      k) It will change lives total forcefully.
                    //      l) It will change player rank forcefully.
                    //      m) It will change rank total forcefully.
                    //      n) You can customize this if you like.


                    //-- a) It will add gold

                    if (CouponType == "add_gold")
                    {
                        // Example: the reply 'success~add_gold~1500' adds 1500 gold, stores the
                        // code in the next free slot, and shows '1,500 Gold was added to your
                        // account!'. The amount part must be an integer string for int.Parse.
                        Monetizer.instance.AddGold(int.Parse(CouponAmount));
                        // Codes are recorded only on the branches that apply a change. Rejected,
                        // expired, missing and failed replies record nothing, so the player can
                        // try those codes again and they will reach the server.
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);


                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        // The '#,##0' format groups thousands with the current culture's separator
                        // and shows no decimals: 1500 gives '1,500' and 0 gives '0'. The amount is
                        // parsed again here rather than reused from the call above.
                        string sCouponResultAmount = iCouponResultAmount.ToString("#,##0") + " Gold was added to your account!";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        // The amount reaches the box only through the message slots 5 and 7. Slot
                        // 20 keeps the same fixed text in every box this class builds, success
                        // boxes included.
                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }

                    //--b) It will add gems

                    else if (CouponType == "add_gems")
                    {
                        // Same order as the gold branch: 'success~add_gems~250' adds 250 gems,
                        // records the code, then shows '250 Gems were added to your account!'.
                        Monetizer.instance.AddGems(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);

                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = iCouponResultAmount.ToString("#,##0") + " Gems were added to your account!";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }

                    //--c) It will add lives

                    else if (CouponType == "add_lives")
                    {
                        // 'success~add_lives~3' adds 3 lives and shows '3 Lives were added to your
                        // account!'. Any sound for these add branches would come from Monetizer,
                        // since nothing is played here.
                        Monetizer.instance.AddLives(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);

                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = iCouponResultAmount.ToString("#,##0") + " Lives were added to your account!";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }
                        
                    //--d) It will add player rank

                    else if (CouponType == "add_player_rank")
                    {
                        // 'success~add_player_rank~12000' passes 12000 to AddPlayerRank and shows
                        // '12,000 Rank Amount was added successfully!'.
                        Monetizer.instance.AddPlayerRank(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);

                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = iCouponResultAmount.ToString("#,##0") + " Rank Amount was added successfully!";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }
                        
                        
                    //--e) It will add rank orbs

                    else if (CouponType == "add_rank_orbs")
                    {
                        // 'success~add_rank_orbs~40' adds 40 rank orbs and shows '40 Rank Orbs
                        // were added successfully!'. The code is recorded right after the change,
                        // as in the other branches.
                        Monetizer.instance.AddRankOrbs(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);
                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = iCouponResultAmount.ToString("#,##0") + " Rank Orbs were added successfully!";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }

                    //--f) It will remove Gold

                    else if (CouponType == "remove_gold")
                    {
                        // The amount arrives as a positive number and the subtraction is left to
                        // RemoveGold. 'success~remove_gold~500' shows '500 Gold was removed from
                        // your account.' and still counts as a success, so the code is recorded.
                        Monetizer.instance.RemoveGold(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);

                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = iCouponResultAmount.ToString("#,##0") + " Gold was removed from your account.";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }
                        
                        
                    //--g) It will remove Gems

                    else if (CouponType == "remove_gems")
                    {
                        // 'success~remove_gems~20' passes 20 to RemoveGems and records the code.
                        // The message box uses the same success title as the branches that add.
                        Monetizer.instance.RemoveGems(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);

                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = iCouponResultAmount.ToString("#,##0") + " Gems were removed from your account.";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }
                        
                        
                    //--h) It will remove Lives

                    else if (CouponType == "remove_lives")
                    {
                        // 'success~remove_lives~1' passes 1 to RemoveLives and shows '1 Lives were
                        // removed from your account.', with no singular form for an amount of one.
                        Monetizer.instance.RemoveLives(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);
                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = iCouponResultAmount.ToString("#,##0") + " Lives were removed from your account.";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }
                        
                        
                        
                    //--i) It will change gold total forcefully.

                    else if (CouponType == "force_gold_amount")
                    {
                        // Unlike the add and remove branches, the set-to branches play a sound
                        // here, through Monetizer's own AudioSource rather than the manager found
                        // by name. 'success~force_gold_amount~10000' sets gold to 10000 and shows
                        // 'Your Gold amount was set to 10,000 Gold successfully!'.
                        AudioSource obj_audio_source = Monetizer.instance.gameObject.GetComponent<AudioSource>();
                        obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_AddGold);

                        Monetizer.instance.ForceGoldAmount(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);

                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = "Your Gold amount was set to " + iCouponResultAmount.ToString("#,##0") + " Gold successfully!";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }
                    //--j) It will change gems total forcefully.

                    else if (CouponType == "force_gems_amount")
                    {
                        // Plays the gems clip and then sets the total:
                        // 'success~force_gems_amount~75' leaves the player with exactly 75 gems,
                        // whatever the total was before.
                        AudioSource obj_audio_source = Monetizer.instance.gameObject.GetComponent<AudioSource>();
                        obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_AddGems);

                        Monetizer.instance.ForceGemsAmount(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);

                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = "Your Gems amount was set to " + iCouponResultAmount.ToString("#,##0") + " Gems successfully!";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }

                    //--k) It will change lives total forcefully.

                    else if (CouponType == "force_lives_amount")
                    {
                        // Plays the lives clip and sets the lives total outright.
                        // 'success~force_lives_amount~5' shows 'Your Lives amount was set to 5
                        // Lives successfully!'.
                        AudioSource obj_audio_source = Monetizer.instance.gameObject.GetComponent<AudioSource>();
                        obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_AddLives);

                        Monetizer.instance.ForceLivesAmount(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);

                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = "Your Lives amount was set to " + iCouponResultAmount.ToString("#,##0") + " Lives successfully!";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }
                        
                        
                    //--l) It will change player rank forcefully.

                    else if (CouponType == "force_player_rank")  //-- its actually rank, not player rank, for compatibility reasons
                    {
                        // Plays the gold clip, as the rank-orb and data branches below also do,
                        // and passes the amount to ForcePlayerRankAmount.
                        // 'success~force_player_rank~7' shows 'Your Rank has been changed to 7
                        // successfully!'.
                        AudioSource obj_audio_source = Monetizer.instance.gameObject.GetComponent<AudioSource>();
                        obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_AddGold);

                        Monetizer.instance.ForcePlayerRankAmount(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);

                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = "Your Rank has been changed to " + iCouponResultAmount.ToString("#,##0") + " successfully!";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }

                    //--m) It will change rank total forcefully.

                    else if (CouponType == "force_rank_orbs")
                    {
                        // Handled like the other set-to branches: 'success~force_rank_orbs~300'
                        // passes 300 to ForceRankOrbAmount and shows 'Your Rank Orb Total has been
                        // changed to 300 successfully!'.
                        AudioSource obj_audio_source = Monetizer.instance.gameObject.GetComponent<AudioSource>();
                        obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_AddGold);

                        Monetizer.instance.ForceRankOrbAmount(int.Parse(CouponAmount));
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);

                        //--Here we will show message box of success loudly

                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = "Your Rank Orb Total has been changed to " + iCouponResultAmount.ToString("#,##0") + " successfully!";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }
                        

                    else if (CouponType == "data_reset")
                    {
                        // Rebuilds the saved player data through RecreateNewPlayerPrefs and then
                        // records the code, so the record is written into whatever data the reset
                        // leaves. The amount part is still parsed, so a reply such as
                        // 'success~data_reset~0' needs an integer there as well.
                        AudioSource obj_audio_source = Monetizer.instance.gameObject.GetComponent<AudioSource>();
                        obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_AddGold);

                        main_game_code.RecreateNewPlayerPrefs();
                        UpdateCouponCodeUsedInFile(sCouponCodeRequested);
                        int iCouponResultAmount = int.Parse(CouponAmount);

                        string sCouponResultAmount = "Data reset successfully! Please restart the app.";

                        string[] sStringsToPass = new string[24];
                        sStringsToPass[0] = "Coupon Code Success!";
                        sStringsToPass[1] = "#57a01aff"; //-- title bar color
                        sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                        sStringsToPass[3] = "#ffffffff"; //-- title text color

                        sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                        sStringsToPass[5] = sCouponResultAmount; //-- message for all

                        sStringsToPass[6] = "#63a935ff"; //-- message panel color

                        sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                        sStringsToPass[8] = "#63a935ff"; //-- message panel

                        sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                        sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                        sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                        sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                        sStringsToPass[13] = "OK"; //-- ok button text

                        sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                        sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                        sStringsToPass[16] = "NO"; //-- just a reference for no text
                        sStringsToPass[17] = "#ffffffff"; //-- no button color

                        sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                        sStringsToPass[19] = "bg_sample"; //-- image backdrop

                        sStringsToPass[20] = "2873459"; //-- reward amount

                        sStringsToPass[21] = string.Empty;
                        sStringsToPass[22] = string.Empty;
                        sStringsToPass[23] = string.Empty;

                        Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                        Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                    }
                        
                        
                    //--n) You can customize this if you like.

                    else if (CouponType == "custom_coupon")
                    {

                    }
                }

                else if (CouponResult == "update_data_save_item")
                {
                    // Here the type part is used as a DataIO key and the amount part as its value,
                    // saved as text without parsing. 'update_data_save_item~key~value' stores
                    // value under key and then records the code, so any saved item can be changed
                    // from the server.
                    AudioSource obj_audio_source = Monetizer.instance.gameObject.GetComponent<AudioSource>();
                    obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_AddGold);

                    DataIO.instance.SaveData(CouponType, CouponAmount, false);
                    UpdateCouponCodeUsedInFile(sCouponCodeRequested);
                    string sCouponResultAmount = "Data Has Been Updated Successfully!";

                    string[] sStringsToPass = new string[24];
                    sStringsToPass[0] = "Coupon Code Success!";
                    sStringsToPass[1] = "#57a01aff"; //-- title bar color
                    sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                    sStringsToPass[3] = "#ffffffff"; //-- title text color

                    sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                    sStringsToPass[5] = sCouponResultAmount; //-- message for all

                    sStringsToPass[6] = "#63a935ff"; //-- message panel color

                    sStringsToPass[7] = sCouponResultAmount; //-- message for type message only just to follow the index type, but can be empty as well
                    sStringsToPass[8] = "#63a935ff"; //-- message panel

                    sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                    sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                    sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                    sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                    sStringsToPass[13] = "OK"; //-- ok button text

                    sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                    sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                    sStringsToPass[16] = "NO"; //-- just a reference for no text
                    sStringsToPass[17] = "#ffffffff"; //-- no button color

                    sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                    sStringsToPass[19] = "bg_sample"; //-- image backdrop

                    sStringsToPass[20] = "2873459"; //-- reward amount

                    sStringsToPass[21] = string.Empty;
                    sStringsToPass[22] = string.Empty;
                    sStringsToPass[23] = string.Empty;

                    Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                    Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);
                }

                else if (CouponResult == "alreadyused")
                {
                    // The server rejected the code as used. Nothing is recorded locally, so the
                    // same code will be sent to the server again on the next try rather than being
                    // blocked on the device.
                    var main_game_manager_obj = GameObject.Find("CustomMainGameManager");
                    CustomMainGameManager custom_mg_mgr = main_game_manager_obj.GetComponent<CustomMainGameManager>();
                    AudioSource obj_audio_source = custom_mg_mgr.gameObject.GetComponent<AudioSource>();

                    obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_Error);

                    string[] sStringsToPass = new string[24];
                    sStringsToPass[0] = "Coupon Already Used!";
                    sStringsToPass[1] = "#57a01aff"; //-- title bar color
                    sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                    sStringsToPass[3] = "#ffffffff"; //-- title text color

                    sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                    sStringsToPass[5] = "Sorry, this coupon has already been used!"; //-- message for all

                    sStringsToPass[6] = "#63a935ff"; //-- message panel color

                    sStringsToPass[7] = "Sorry, this coupon has already been used!"; //-- message for type message only just to follow the index type, but can be empty as well
                    sStringsToPass[8] = "#63a935ff"; //-- message panel

                    sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                    sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                    sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                    sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                    sStringsToPass[13] = "OK"; //-- ok button text

                    sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                    sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                    sStringsToPass[16] = "NO"; //-- just a reference for no text
                    sStringsToPass[17] = "#ffffffff"; //-- no button color

                    sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                    sStringsToPass[19] = "bg_sample"; //-- image backdrop

                    sStringsToPass[20] = "2873459"; //-- reward amount

                    sStringsToPass[21] = string.Empty;
                    sStringsToPass[22] = string.Empty;
                    sStringsToPass[23] = string.Empty;

                    Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                    Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);

                    iTween.ShakePosition(Monetizer.instance.msgbox_Reference.gameObject, new Vector3(-1.0f, -1.0f, -1.0f), 0.1f);
                }

                else if (CouponResult == "doesnotexist")
                {
                    // The server does not know the code. As with the other rejections, the code is
                    // not recorded, and the box shakes like every error box.
                    var main_game_manager_obj = GameObject.Find("CustomMainGameManager");
                    CustomMainGameManager custom_mg_mgr = main_game_manager_obj.GetComponent<CustomMainGameManager>();
                    AudioSource obj_audio_source = custom_mg_mgr.gameObject.GetComponent<AudioSource>();

                    obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_Error);

                    string[] sStringsToPass = new string[24];
                    sStringsToPass[0] = "Coupon Does Not Exist!";
                    sStringsToPass[1] = "#57a01aff"; //-- title bar color
                    sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                    sStringsToPass[3] = "#ffffffff"; //-- title text color

                    sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                    sStringsToPass[5] = "Sorry, The coupon you entered does not exist. Please check your coupon code again."; //-- message for all

                    sStringsToPass[6] = "#63a935ff"; //-- message panel color

                    sStringsToPass[7] = "Sorry, The coupon you entered does not exist. Please check your coupon code again."; //-- message for type message only just to follow the index type, but can be empty as well
                    sStringsToPass[8] = "#63a935ff"; //-- message panel

                    sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                    sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                    sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                    sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                    sStringsToPass[13] = "OK"; //-- ok button text

                    sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                    sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                    sStringsToPass[16] = "NO"; //-- just a reference for no text
                    sStringsToPass[17] = "#ffffffff"; //-- no button color

                    sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                    sStringsToPass[19] = "bg_sample"; //-- image backdrop

                    sStringsToPass[20] = "2873459"; //-- reward amount

                    sStringsToPass[21] = string.Empty;
                    sStringsToPass[22] = string.Empty;
                    sStringsToPass[23] = string.Empty;

                    Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                    Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);

                    iTween.ShakePosition(Monetizer.instance.msgbox_Reference.gameObject, new Vector3(-1.0f, -1.0f, -1.0f), 0.1f);
                }
                else if (CouponResult == "expired")
                {
                    // The server reports the code as expired. The shape is the same as the other
                    // rejections: error sound from the named manager, error box, shake, and no
                    // local record.
                    var main_game_manager_obj = GameObject.Find("CustomMainGameManager");
                    CustomMainGameManager custom_mg_mgr = main_game_manager_obj.GetComponent<CustomMainGameManager>();
                    AudioSource obj_audio_source = custom_mg_mgr.gameObject.GetComponent<AudioSource>();

                    obj_audio_source.PlayOneShot(Monetizer.instance.audioclip_Error);

                    string[] sStringsToPass = new string[24];
                    sStringsToPass[0] = "Coupon Expired!";
                    sStringsToPass[1] = "#57a01aff"; //-- title bar color
                    sStringsToPass[2] = "#f3f7e9ff"; //-- background color
                    sStringsToPass[3] = "#ffffffff"; //-- title text color

                    sStringsToPass[4] = "message_only"; //-- type either message_only / ok_cancel / confirm_only / double_confirmation / double_confirmation_ok_cancel

                    sStringsToPass[5] = "Sorry, The coupon you entered has already expired!"; //-- message for all

                    sStringsToPass[6] = "#63a935ff"; //-- message panel color

                    sStringsToPass[7] = "Sorry, The coupon you entered has already expired!"; //-- message for type message only just to follow the index type, but can be empty as well
                    sStringsToPass[8] = "#63a935ff"; //-- message panel

                    sStringsToPass[9] = string.Empty; //-- message for panel 2 for double confirmation
                    sStringsToPass[10] = string.Empty; //-- panel color for panel 2 double confirmation.
                    sStringsToPass[11] = "#63a935ff"; //-- panel text color for double confirmation messages

                    sStringsToPass[12] = "confirm_only"; //-- just a reference for confirm only
                    sStringsToPass[13] = "OK"; //-- ok button text

                    sStringsToPass[14] = "#e2f4daff"; //-- OK button color
                    sStringsToPass[15] = "#84bb29ff"; //-- Ok button shadow color

                    sStringsToPass[16] = "NO"; //-- just a reference for no text
                    sStringsToPass[17] = "#ffffffff"; //-- no button color

                    sStringsToPass[18] = "#880000ff"; //-- no button shadow color

                    sStringsToPass[19] = "bg_sample"; //-- image backdrop

                    sStringsToPass[20] = "2873459"; //-- reward amount

                    sStringsToPass[21] = string.Empty;
                    sStringsToPass[22] = string.Empty;
                    sStringsToPass[23] = string.Empty;

                    Monetizer.instance.msgbox_Reference.CreateMessageBox(sStringsToPass);
                    Monetizer.instance.msgbox_Reference.gameObject.SetActive(true);

                    iTween.ShakePosition(Monetizer.instance.msgbox_Reference.gameObject, new Vector3(-1.0f, -1.0f, -1.0f), 0.1f);
                }
            }
        }

        // Runs after every reply outcome, including unknown result words that match no branch and
        // show no box. Clearing both flags lets the next claim start, and the label returns to
        // CLAIM even if the window was closed in the meantime.
        bDoCheckCouponCode = false;
        bCouponCheckRequested = false;
        txt_ClaimButton.text = "CLAIM";  //-- 08/27/2016
    }

    /// <summary>
    /// Keeps a rolling list of the last twenty redeemed codes in twenty numbered DataIO keys. The
    /// first key whose value is empty receives the code. When none is empty, every value moves down
    /// one key, the value in key 1 is dropped and the new code goes into key 20. For example, if
    /// keys 1 to 20 hold A to T, recording U leaves B to T in keys 1 to 19 and U in key 20, so
    /// Update's local check no longer blocks A.
    /// </summary>
    void UpdateCouponCodeUsedInFile(string sCoupon)
    {
        //-- check coupons
        string coup01 = DataIO.instance.LoadData("G8Lp7o7sR6_1", false);
        string coup02 = DataIO.instance.LoadData("G8Lp7o7sR6_2", false);
        string coup03 = DataIO.instance.LoadData("G8Lp7o7sR6_3", false);
        string coup04 = DataIO.instance.LoadData("G8Lp7o7sR6_4", false);
        string coup05 = DataIO.instance.LoadData("G8Lp7o7sR6_5", false);
        string coup06 = DataIO.instance.LoadData("G8Lp7o7sR6_6", false);
        string coup07 = DataIO.instance.LoadData("G8Lp7o7sR6_7", false);
        string coup08 = DataIO.instance.LoadData("G8Lp7o7sR6_8", false);
        string coup09 = DataIO.instance.LoadData("G8Lp7o7sR6_9", false);
        string coup10 = DataIO.instance.LoadData("G8Lp7o7sR6_10", false);
        string coup11 = DataIO.instance.LoadData("G8Lp7o7sR6_11", false);
        string coup12 = DataIO.instance.LoadData("G8Lp7o7sR6_12", false);
        string coup13 = DataIO.instance.LoadData("G8Lp7o7sR6_13", false);
        string coup14 = DataIO.instance.LoadData("G8Lp7o7sR6_14", false);
        string coup15 = DataIO.instance.LoadData("G8Lp7o7sR6_15", false);
        string coup16 = DataIO.instance.LoadData("G8Lp7o7sR6_16", false);
        string coup17 = DataIO.instance.LoadData("G8Lp7o7sR6_17", false);
        string coup18 = DataIO.instance.LoadData("G8Lp7o7sR6_18", false);
        string coup19 = DataIO.instance.LoadData("G8Lp7o7sR6_19", false);
        string coup20 = DataIO.instance.LoadData("G8Lp7o7sR6_20", false);

        // A slot counts as free only when its stored value is exactly the empty string. The search
        // stops at the first free slot, so slots after it are not checked for the same code. A
        // code already present is stored again if it comes back as a success.
        if (coup01 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_1", sCoupon, false);
        }
        else if (coup02 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_2", sCoupon, false);
        }
        else if (coup03 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_3", sCoupon, false);
        }
        else if (coup04 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_4", sCoupon, false);
        }
        else if (coup05 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_5", sCoupon, false);
        }
        else if (coup06 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_6", sCoupon, false);
        }
        else if (coup07 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_7", sCoupon, false);
        }
        else if (coup08 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_8", sCoupon, false);
        }
        else if (coup09 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_9", sCoupon, false);
        }
        else if (coup10 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_10", sCoupon, false);
        }
        else if (coup11 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_11", sCoupon, false);
        }
        else if (coup12 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_12", sCoupon, false);
        }
        else if (coup13 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_13", sCoupon, false);
        }
        else if (coup14 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_14", sCoupon, false);
        }
        else if (coup15 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_15", sCoupon, false);
        }
        else if (coup16 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_16", sCoupon, false);
        }
        else if (coup17 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_17", sCoupon, false);
        }
        else if (coup18 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_18", sCoupon, false);
        }
        else if (coup19 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_19", sCoupon, false);
        }
        else if (coup20 == string.Empty)
        {
            DataIO.instance.SaveData("G8Lp7o7sR6_20", sCoupon, false);
        }
        else
        {
            // All twenty values were read before this shift began, so each key receives its
            // neighbour's old value even though the earlier keys are overwritten first.
            DataIO.instance.SaveData("G8Lp7o7sR6_1", coup02, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_2", coup03, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_3", coup04, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_4", coup05, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_5", coup06, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_6", coup07, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_7", coup08, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_8", coup09, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_9", coup10, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_10", coup11, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_11", coup12, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_12", coup13, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_13", coup14, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_14", coup15, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_15", coup16, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_16", coup17, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_17", coup18, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_18", coup19, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_19", coup20, false);
            DataIO.instance.SaveData("G8Lp7o7sR6_20", sCoupon, false);
        }
    }

    /// <summary>
    /// Waits dTime seconds of scaled game time before showing the button again. While
    /// Time.timeScale is 0 the wait does not advance, and deactivating the window stops the
    /// coroutine, which is why OnEnable shows the button itself.
    /// </summary>
    IEnumerator DelayShowButton(float dTime)
    {
        yield return new WaitForSeconds(dTime);

        btn_ClaimButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Handler for the claim button. It reads and clears the text, switches the label to Wait...,
    /// queues the check and hides the button for one second. Nothing is checked before this
    /// returns; the check starts on the next Update.
    /// </summary>
    public void btn_CLAIM()
    {
        string sCoupon = input_coupon.text;
        input_coupon.text = string.Empty;
        txt_ClaimButton.text = "Wait...";

        // DoCouponCheck only stores the code and sets the flags, so an empty input is queued like
        // any other and rejected by Update on the next frame.
        DoCouponCheck(sCoupon);
        // Hiding the button for one second blocks double taps only for that second. A slow server
        // reply can take longer, so a new claim may start while an earlier reply is still awaited,
        // and each reply then handles its own code.
        btn_ClaimButton.gameObject.SetActive(false);
        StartCoroutine(DelayShowButton(1.0f));
    }

    /// <summary>
    /// Queues a check for sCouponCode. Clearing the latch as well as raising the request makes
    /// Update handle it even when an earlier empty or locally used code left the latch set. If it
    /// is called twice before the next frame, only the later code is checked.
    /// </summary>
    public void DoCouponCheck(string sCouponCode)
    {
        sCouponCodeRequested = sCouponCode;
        bDoCheckCouponCode = false;
        bCouponCheckRequested = true;
    }


}
