/*
 * Runs a shop screen whose items are locked by rank and, once bought, take time to build, plus the
 * ways to finish a build early. ResetShopView and CheckShopViewForRankIncrease fill parallel UI
 * arrays from product rows in Monetizer.instance.s_Products. For each item they set the price
 * (with remote overrides), apply the rank lock and wire its button to a confirmation box or a
 * locked notice. A successful Button_Click_Purchase_Item_Action starts a build through
 * BuildingItemSetup, after which Update calls CheckBuildingItemUpdate about once a second to count
 * the saved timer down until CompleteBuildingMode passes the item id to CustomMainGameManager. All
 * build state lives in DataIO under keys numbered from a stored value plus one, so each method
 * re-reads it instead of caching it; lives, a rewarded ad, a share or a mailing-list signup can
 * end a build early.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EasyRoads3Dv3;

/// <summary>
/// Must sit on a GameObject that also has an AudioSource, since the error and completion sounds
/// fetch one with GetComponent and call PlayOneShot on it.
/// </summary>
public class CustomScript_CustomShopZone : MonoBehaviour
{
	/// <summary>
	/// Hidden by btn_LoadScrollStore and shown again by btn_CloseCustomShopZone; both methods
	/// null-check it and the next field, so either may be left unassigned.
	/// </summary>
	public GameObject go_MainMenuBase_MainMenu;
	public GameObject go_CharacterMovementButtons_MiddleMenu;	

	/// <summary>
	/// Only its Length is read in this class, copied into n_TotalMainCustomButtons by
	/// ResetShopView.
	/// </summary>
	public GameObject[] go_BTN_CustomMainButtons;
	public GameObject[] go_BTN_CustomMainButtons_CustomIndicator;
	public Text[] go_BTN_CustomMainButtons_CustomIndicatorValue;

	public int n_TotalMainCustomButtons;
	/// <summary>
	/// Set from the argument of btn_LoadScrollStore, the same value passed on to CreateShop.
	/// </summary>
	public int n_MainCustomButtonIDSelected;
	/// <summary>
	/// Parsed from the stored value under key 5vN7v4MD6p, the same value that, plus one, numbers
	/// the build slot keys elsewhere in this class.
	/// </summary>
	public int n_MainCharacterIDSelected;

	public InputField input_Name;
	public InputField input_Email;
	public Toggle checkbox_Consent;
	public GameObject go_OverlayEmailList;
	public GameObject go_BTNCompleteFasterEmailList;
	/// <summary>
	/// Replaced with a new form on every SendToMailChimp run.
	/// </summary>
	public WWWForm form;

	public AudioClip audioclip_BuildCompleted;

	public Image img_BuildingItemProductImage;
	public EnergyBar prg_BuildingItem;
	/// <summary>
	/// Shows the lives price for finishing a build, set by BuildingItemSetup and refreshed on every
	/// countdown tick.
	/// </summary>
	public Text txt_BTNCompleteFasterLives;
	public GameObject go_BTNCompleteFasterShare;
	public GameObject go_BTNCompleteFasterAds;

	public Text txt_DoingItemUpgradeTimer;
	public GameObject go_DoingItemUpgrade;

	public AudioClip audioclip_BuildingItem;
	public AudioClip audioclip_Error;

	/// <summary>
	/// Copied into gui_Text_TitleObject on every rebuild.
	/// </summary>
	public string s_ShopZoneTitle = string.Empty;
	public Text gui_Text_TitleObject;
	public CustomScript_ScrollSwipeMenu cs_ScrollSwipeMenu;	
	/// <summary>
	/// Drives both rebuild loops: entry i fills slot i of go_ShopItems, go_Buttons and the other
	/// per-slot arrays, so the list must not be longer than any of them. Each id must also be a key
	/// of Monetizer.instance.s_Products and the path of a sprite under Resources.
	/// </summary>
	public List<string> s_ProductIDsToShow = new List<string>();
	public RankSystem rs_RankSystem;

	public bool b_NewItemsHaveBeenUnlocked = false;
	/// <summary>
	/// Counts the unlocked items during a rebuild; reset to 0 at the start of each rebuild.
	/// </summary>
	public int n_TotalItemsUnlockedCustom = 0;
	public int n_TotalItemsUnlockedPrevious = 0;

	/// <summary>
	/// The primary box shows purchase confirmations; the secondary box shows every error and notice
	/// in this class.
	/// </summary>
	public CustomMessageBox msgbox_Reference;
	public CustomMessageBox msgbox_ReferenceSecondary;

    string s_ProductIDToUpdate = string.Empty;   

    /// <summary>
    /// Parallel per-slot arrays indexed like s_ProductIDsToShow. ResetShopView deactivates the
    /// first 15 entries of go_ShopItems, so it needs at least 15.
    /// </summary>
    public GameObject[] go_ShopItems;
    public Button[] go_Buttons;
    public Image[] go_ShopImages;

	public Image[] go_ShopGoldImages;
	
	public Text[] go_ShopItemPrice;
	public Text[] go_ShopItemBuyButtonText;

	public Image[] go_SaleItemBackground;
	public Text[] go_ShopSaleText;	

    public GameObject[] go_ShopLockObjects;
    public Text[] go_ShopLockObjectsText;

    /// <summary>
    /// True while a build is in progress; Update only ticks the countdown while it is set.
    /// </summary>
    public bool b_ItemPurchasedWaiting = false;
    /// <summary>
    /// Set when an early finish by ad is pending, so that a reward arriving afterwards completes
    /// the build.
    /// </summary>
    public bool b_WatchingAdOrSocialShare = false;

    /// <summary>
    /// Frames counted since the last countdown tick; see Update for how the threshold is found.
    /// </summary>
    int n_FrameCounter = 0;

    /// <summary>
    /// Builds the view at once on first start; ResetView does the same rebuild one frame later.
    /// </summary>
    void Start()
    {
        // OnEnable subscribes the handlers and OnDisable removes them.
        ResetShopView();
    }

    public void ResetView()
    {
        // DelayedStart waits one frame before calling ResetShopView, so the rebuild sees state set
        // later in the current frame.
        StartCoroutine(DelayedStart());
    }

    void OnEnable()
    {
        // Because the handlers are added here and removed in OnDisable, rewards and rank changes
        // are handled only while this screen is active.
        Monetizer.event_onRewardedAdVideoCompleted += RewardPlayerAfterWatchingRewardedVideo;
		RankSystem.event_onRankIncrease += RankIncreaseByUser;
	}

    void OnDisable()
    {
        Monetizer.event_onRewardedAdVideoCompleted -= RewardPlayerAfterWatchingRewardedVideo;
		RankSystem.event_onRankIncrease -= RankIncreaseByUser;
	}

    void OnDestroy()
    {
        // Removing a handler that is not subscribed does nothing for a C# event, so repeating
        // OnDisable's removal here is harmless.
        Monetizer.event_onRewardedAdVideoCompleted -= RewardPlayerAfterWatchingRewardedVideo;
		RankSystem.event_onRankIncrease -= RankIncreaseByUser;
	}

	/// <summary>
	/// Shows this screen, hides the two menus, records which main button opened it and asks
	/// CustomMainGameManager to create the matching shop. GameObject.Find returns only an active
	/// object with exactly that name, so the manager must be active in the scene.
	/// </summary>
	public void btn_LoadScrollStore(int in_MainCustomButtonIDSelected)
	{		
		this.gameObject.SetActive(true);

		if(go_CharacterMovementButtons_MiddleMenu != null)
		{
			go_CharacterMovementButtons_MiddleMenu.SetActive(false);
		}	

		if(go_MainMenuBase_MainMenu != null)
		{
			go_MainMenuBase_MainMenu.SetActive(false);
		}	
		
		n_MainCustomButtonIDSelected = in_MainCustomButtonIDSelected;
		// Throws FormatException if the stored value is not an integer.
		n_MainCharacterIDSelected = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p"));	

		CustomMainGameManager customMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
		customMainGameManager.CreateShop(in_MainCustomButtonIDSelected);		
	}

	public void btn_CloseMailingListSignupPage()
	{
		DataIO.instance.AnalyticsUpdate("App Data", "Mailing List Signup", "User Hit Cancel Button");	
		go_OverlayEmailList.SetActive(false);
	}

	public void btn_OpenMailingListSignupPage()
	{
		DataIO.instance.AnalyticsUpdate("App Data", "Building", "User Hit Mailing List Button");	
		go_OverlayEmailList.SetActive(true);
	}

	public void RewardPlayerAfterWatchingRewardedVideo(int amount, string name)
	{
		CustomMainGameManager customMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
		// The event is shared with other screens, so the manager's flag set by
		// btn_CompleteWithAdView decides whether this reward belongs to this screen; otherwise the
		// build is left untouched.
		if(customMainGameManager.b_RewardedVideo_CustomShopZone == true)
		{
			// All three flags are cleared so a later reward is not claimed here again.
			customMainGameManager.b_RewardedVideo_CustomMainGameManager = false;
			customMainGameManager.b_RewardedVideo_CustomShopZone = false;
			customMainGameManager.b_RewardedVideo_GameAndLevelSelect = false;

			DataIO.instance.AnalyticsUpdate("App Data", "rewarded ad view", "success - customshopzone");	

			if(b_WatchingAdOrSocialShare == true)
			{
				b_WatchingAdOrSocialShare = false;
				// The stored value plus one names the build slot, the same derivation
				// BuildingItemSetup and CompleteBuildingMode use; for a stored 0 the item id comes
				// from key 6xS07VzQuo_1_pid.
				int n_CharacterID = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p"));
				n_CharacterID++;
				string s_IDForItemInQue = DataIO.instance.LoadData("6xS07VzQuo_" + n_CharacterID + "_pid");
				CompleteBuildingMode(s_IDForItemInQue);
			}
		}
	}

	IEnumerator DelayedStart()
    {
        // Yielding 0 resumes the coroutine on the next frame.
        yield return 0;
        ResetShopView();
    }

	public void TotalItemsUnlockedIndicators()
	{
	}

	public void CheckIndicatorOnClick(int n_CharacterID)
	{
	}

    public void TotalItemsUnlockedIndicatorsWithRankIncrease()
	{
	}

    public void RankIncreaseByUser(int n_Rank)
	{
		// Any rank increase refreshes locks and prices; the new rank itself is not used here.
		CheckShopViewForRankIncrease();
	}

	/// <summary>
	/// Refreshes price, lock and sale state for the listed items. Unlike ResetShopView it does not
	/// hide all slots first, recompute the scroll distance, check the build slot, draw the
	/// Purchased banner or reset the scroll menu.
	/// </summary>
	public void CheckShopViewForRankIncrease()
    {     
        n_TotalItemsUnlockedCustom = 0;

        int n_ScrollListCount = s_ProductIDsToShow.Count;

        cs_ScrollSwipeMenu.gameObject.SetActive(true);        
        gui_Text_TitleObject.text = s_ShopZoneTitle;

        for(int i = 0; i < n_ScrollListCount; i++)
        {
            go_ShopItems[i].SetActive(true);
			string[] arr_CurrentShopItem;
			Monetizer.instance.s_Products.TryGetValue(s_ProductIDsToShow[i], out arr_CurrentShopItem);
			string s_ImageName = arr_CurrentShopItem[0];
			string s_MinimumRankRequiredToPurchase = arr_CurrentShopItem[1];
			string s_VirtualOrIAP = arr_CurrentShopItem[4];
			string s_IAPOrGoldORGems = arr_CurrentShopItem[5];
			string s_TotalCost = arr_CurrentShopItem[6];
			string s_SaleItem = arr_CurrentShopItem[7];
			string s_SaleText = arr_CurrentShopItem[8];
			string s_SaleBackground = arr_CurrentShopItem[9];
			string s_SaleTextColor = arr_CurrentShopItem[10];
			string s_Description = arr_CurrentShopItem[11];

            // Unlike ResetShopView, the stored rank is raised by one here. For example, a stored 4
            // gives 5, so items with minimum rank 5 unlock.
            int n_RankForThisGroup = int.Parse(DataIO.instance.LoadData("E1a69L7Qoq")) + 1;
			
			// Only virtual items priced in gold or gems can be repriced remotely, with the catalog
			// cost as the default, so that cost must parse as an int for those items. The virtual
			// check ignores case, the currency check does not.
			if(s_VirtualOrIAP.ToLower() == "virtual" && s_IAPOrGoldORGems == "gold")
			{
				s_TotalCost = RemoteSettings.GetInt(s_ImageName + ".goldprice", int.Parse(s_TotalCost)).ToString();
				go_ShopItemPrice[i].text = s_TotalCost;
			}
			else if(s_VirtualOrIAP.ToLower() == "virtual" && s_IAPOrGoldORGems == "gems")
			{
				s_TotalCost = RemoteSettings.GetInt(s_ImageName + ".gemsprice", int.Parse(s_TotalCost)).ToString();
				go_ShopItemPrice[i].text = s_TotalCost;
			}
			else
			{
				go_ShopItemPrice[i].text = s_TotalCost;
			}            
			
			// The else-if below is the exact complement of this test, so exactly one of the two
			// branches runs.
			if(int.Parse(s_MinimumRankRequiredToPurchase) <= n_RankForThisGroup)
			{
				go_ShopLockObjects[i].SetActive(false);
				n_TotalItemsUnlockedCustom++;

				// RemoveAllListeners keeps listeners from earlier rebuilds from piling up on the
				// same button. The lambda captures locals declared inside this iteration, so each
				// button confirms its own item and price.
				go_Buttons[i].onClick.RemoveAllListeners();
				go_Buttons[i].onClick.AddListener(() => 
				{  
					Button_Click_Purchase_Confirmation(s_ImageName, s_TotalCost, s_IAPOrGoldORGems, s_Description);
				});   
			}
			else if(int.Parse(s_MinimumRankRequiredToPurchase) > n_RankForThisGroup)
			{
				go_ShopLockObjects[i].SetActive(true);	
				// The lock label pairs the rank title with the minimum rank from the catalog row.
				go_ShopLockObjectsText[i].text = rs_RankSystem.s_RankTitle + "\n" + s_MinimumRankRequiredToPurchase;	
				go_Buttons[i].onClick.RemoveAllListeners();
				go_Buttons[i].onClick.AddListener(() => {

					MessageItemLocked(s_MinimumRankRequiredToPurchase);
				});   
			}

			// A remote .sale flag can put an item on sale even when the catalog row does not, and
			// a remote .saletitle replaces the sale text when set.
			if(RemoteSettings.GetBool(s_ImageName + ".sale", false) == true)
			{
				s_SaleItem = "sale";
			}			
			s_SaleText = RemoteSettings.GetString(s_ImageName + ".saletitle", s_SaleText);

            if(s_SaleItem == "sale")
			{
				go_SaleItemBackground[i].gameObject.SetActive(true);
                // Sale colours come from the catalog row and must be valid hex strings for
                // hexToColor.
                go_SaleItemBackground[i].color = hexToColor(s_SaleBackground);
                go_ShopSaleText[i].gameObject.SetActive(true);
                go_ShopSaleText[i].color = hexToColor(s_SaleTextColor);
                go_ShopSaleText[i].text = s_SaleText;
			}
			else if(s_SaleItem != "sale")
			{
				go_SaleItemBackground[i].gameObject.SetActive(false);
                go_ShopSaleText[i].gameObject.SetActive(false);
				go_ShopSaleText[i].text = string.Empty;
			}

            if(s_IAPOrGoldORGems == "gold")
            {
                Sprite ShopGoldImage = Resources.Load<Sprite>("icon_gold");
				go_ShopGoldImages[i].sprite = ShopGoldImage;
            }
            else if(s_IAPOrGoldORGems == "iap")
            {
                Sprite ShopGoldImage = Resources.Load<Sprite>("icon_iap");
				go_ShopGoldImages[i].sprite = ShopGoldImage;
            }
			else if(s_IAPOrGoldORGems == "gems")
            {
                Sprite ShopGoldImage = Resources.Load<Sprite>("icon_gems");
				go_ShopGoldImages[i].sprite = ShopGoldImage;
            }

            Sprite ShopImage = Resources.Load<Sprite>(s_ProductIDsToShow[i]);
            go_ShopImages[i].sprite = ShopImage;
        }
    }

    /// <summary>
    /// Full rebuild. It refreshes the early-finish buttons and shows or hides the build panel from
    /// the saved slot flag. Then it hides the 15 slots, refills one slot per listed product and
    /// resets the scroll menu.
    /// </summary>
    public void ResetShopView()
    {
        txt_DoingItemUpgradeTimer.text = string.Empty;

		// go_BTN_CustomMainButtons must be assigned, since its Length is read before anything else
		// here.
		n_TotalMainCustomButtons = go_BTN_CustomMainButtons.Length;
		CheckWhichButtonsToShowBasedOnDate();
        
        // The stored value plus one selects the build slot; its _A key holds "1" while a build
        // runs and "0" after CompleteBuildingMode.
        int n_JobCountToCheck = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p"));
        n_JobCountToCheck++;
        string s_IsItemPurchased = DataIO.instance.LoadData("6xS07VzQuo_" + n_JobCountToCheck + "_A");

        // A value other than "1" or "0" runs neither branch, leaving b_ItemPurchasedWaiting and
        // the panel as they were.
        if(s_IsItemPurchased == "1")
        {
            // Setting this resumes Update's countdown after the screen is rebuilt, for example
            // after a restart.
            b_ItemPurchasedWaiting = true;

            string s_EmailSignup = DataIO.instance.LoadData("42qIVzrCtU_jm");
            if(s_EmailSignup == "0")
            {
                go_BTNCompleteFasterEmailList.gameObject.SetActive(true);
            }
            else if(s_EmailSignup == "1")
            {
                go_BTNCompleteFasterEmailList.gameObject.SetActive(false);
            }

            // Runs the button check again after the email button was set above, so its rule for
            // that button is the one that stands.
            CheckWhichButtonsToShowBasedOnDate();
            go_DoingItemUpgrade.SetActive(true);            
        }
        else if(s_IsItemPurchased == "0")
        {
            b_ItemPurchasedWaiting = false;
            go_DoingItemUpgrade.SetActive(false);
        }
        
        // Fixed count of 15: slots past the end of the list stay hidden.
        for(int i = 0; i < 15; i++)
        {
            go_ShopItems[i].SetActive(false);
        }

        n_TotalItemsUnlockedCustom = 0;

        int n_ScrollListCount = s_ProductIDsToShow.Count; 
        // Four units per item with a floor of 16. For example, 3 items give 12, which is raised to
        // 16, and 6 items give 24.
        cs_ScrollSwipeMenu.n_DistanceRangeForInfiniteButtons = n_ScrollListCount * 4;
        if(cs_ScrollSwipeMenu.n_DistanceRangeForInfiniteButtons <= 16)
        {
            cs_ScrollSwipeMenu.n_DistanceRangeForInfiniteButtons = 16;
        }

        cs_ScrollSwipeMenu.gameObject.SetActive(true);        
        gui_Text_TitleObject.text = s_ShopZoneTitle;

        for(int i = 0; i < n_ScrollListCount; i++)
        {
            go_ShopItems[i].SetActive(true);
			string[] arr_CurrentShopItem;
			// The result of TryGetValue is ignored. If the id is missing, arr_CurrentShopItem is
			// null and the indexing below throws.
			Monetizer.instance.s_Products.TryGetValue(s_ProductIDsToShow[i], out arr_CurrentShopItem);
			string s_ImageName = arr_CurrentShopItem[0];
			string s_MinimumRankRequiredToPurchase = arr_CurrentShopItem[1];
			// Column 3 is read only by this rebuild, for the Purchased banner below.
			string s_ConsumableOrNonConsumable = arr_CurrentShopItem[3];
			string s_VirtualOrIAP = arr_CurrentShopItem[4];
			string s_IAPOrGoldORGems = arr_CurrentShopItem[5];
			string s_TotalCost = arr_CurrentShopItem[6];
			string s_SaleItem = arr_CurrentShopItem[7];
			string s_SaleText = arr_CurrentShopItem[8];
			string s_SaleBackground = arr_CurrentShopItem[9];
			string s_SaleTextColor = arr_CurrentShopItem[10];
			string s_Description = arr_CurrentShopItem[11];
			
			if(s_VirtualOrIAP.ToLower() == "virtual" && s_IAPOrGoldORGems == "gold")
			{
				s_TotalCost = RemoteSettings.GetInt(s_ImageName + ".goldprice", int.Parse(s_TotalCost)).ToString();
				go_ShopItemPrice[i].text = s_TotalCost;
			}
			else if(s_VirtualOrIAP.ToLower() == "virtual" && s_IAPOrGoldORGems == "gems")
			{
				s_TotalCost = RemoteSettings.GetInt(s_ImageName + ".gemsprice", int.Parse(s_TotalCost)).ToString();
				go_ShopItemPrice[i].text = s_TotalCost;
			}
			else
			{
				go_ShopItemPrice[i].text = s_TotalCost;
			}

            // Compared against the stored rank as is; CheckShopViewForRankIncrease adds one before
            // comparing.
            int n_RankForThisGroup = int.Parse(DataIO.instance.LoadData("E1a69L7Qoq"));
			
			if(int.Parse(s_MinimumRankRequiredToPurchase) <= n_RankForThisGroup)
			{
				go_ShopLockObjects[i].SetActive(false);
				n_TotalItemsUnlockedCustom++;

				go_Buttons[i].onClick.RemoveAllListeners();
				go_Buttons[i].onClick.AddListener(() => 
				{  
					Button_Click_Purchase_Confirmation(s_ImageName, s_TotalCost, s_IAPOrGoldORGems, s_Description);
				});   
			}
			else if(int.Parse(s_MinimumRankRequiredToPurchase) > n_RankForThisGroup)
			{
				go_ShopLockObjects[i].SetActive(true);	
				go_ShopLockObjectsText[i].text = rs_RankSystem.s_RankTitle + "\n" + s_MinimumRankRequiredToPurchase;	
				go_Buttons[i].onClick.RemoveAllListeners();
				go_Buttons[i].onClick.AddListener(() => {

					MessageItemLocked(s_MinimumRankRequiredToPurchase);
				});   
			}

			if(RemoteSettings.GetBool(s_ImageName + ".sale", false) == true)
			{
				s_SaleItem = "sale";
			}			
			s_SaleText = RemoteSettings.GetString(s_ImageName + ".saletitle", s_SaleText);

            if(s_SaleItem == "sale")
			{
				go_SaleItemBackground[i].gameObject.SetActive(true);
                go_SaleItemBackground[i].color = hexToColor(s_SaleBackground);
                go_ShopSaleText[i].gameObject.SetActive(true);
                go_ShopSaleText[i].color = hexToColor(s_SaleTextColor);
                go_ShopSaleText[i].text = s_SaleText;
			}
			else if(s_SaleItem != "sale")
			{
				go_SaleItemBackground[i].gameObject.SetActive(false);
                go_ShopSaleText[i].gameObject.SetActive(false);
				go_ShopSaleText[i].text = string.Empty;
			}

            // An owned non-consumable item's Purchased banner is drawn after the sale banner, so it
            // replaces it.
            if(s_ConsumableOrNonConsumable == "nonconsumable")
            {
                // Ownership is read from saved data keyed by the item's image name, where "1"
                // means owned.
                string s_OwnedNonConsumable = DataIO.instance.LoadData(s_ImageName);
                if(s_OwnedNonConsumable == "1")
                {
                    go_SaleItemBackground[i].gameObject.SetActive(true);
                    // Fixed colours for the banner: blue background, yellow text.
                    go_SaleItemBackground[i].color = hexToColor("#0000ff");
                    go_ShopSaleText[i].gameObject.SetActive(true);
                    go_ShopSaleText[i].color = hexToColor("#ffff00");
                    go_ShopSaleText[i].text = "Purchased";
                }                
            }
            
            if(s_IAPOrGoldORGems == "gold")
            {
                Sprite ShopGoldImage = Resources.Load<Sprite>("icon_gold");
				go_ShopGoldImages[i].sprite = ShopGoldImage;
            }
            else if(s_IAPOrGoldORGems == "iap")
            {
                Sprite ShopGoldImage = Resources.Load<Sprite>("icon_iap");
				go_ShopGoldImages[i].sprite = ShopGoldImage;
            }
			else if(s_IAPOrGoldORGems == "gems")
            {
                Sprite ShopGoldImage = Resources.Load<Sprite>("icon_gems");
				go_ShopGoldImages[i].sprite = ShopGoldImage;
            }

            Sprite ShopImage = Resources.Load<Sprite>(s_ProductIDsToShow[i]);
            go_ShopImages[i].sprite = ShopImage;
        }
        // Runs after every listed slot has been activated and filled.
        cs_ScrollSwipeMenu.Reset();
    }

	/// <summary>
	/// Wired to each unlocked slot's button. It opens the primary box with BUY and NO, passing the
	/// item id, cost and lowercased currency in their slots; the purchase itself runs in
	/// Button_Click_Purchase_Item_Action, not here.
	/// </summary>
	public void Button_Click_Purchase_Confirmation(string s_VirtualItemID, string s_TotalCost, string s_IAPOrGoldORGems, string s_Description)
	{
		// Every options array in this class keeps this 24-entry order, labelled entry by entry
		// here.
		string[] a_OptionsToPass = new string[]  
		{
			"Item Purchase?",														//Text Header
			"#57a01aff",															//Header BG Colour
			"#f3f7e9ff",															//Text BG Colour
			"#ffffffff", 															//Text Colour
			"message_with_image", 											//Text Mode
			"Do you wish to purchase '" + s_Description + "'?",							//Text Message
			"#63a935ff",															//Text Message Colour
			"Do you wish to purchase '" + s_Description + "'? ",					//Temp Text Message
			"#63a935ff",															//Temp Text Message Colour
			s_VirtualItemID,														//Virtual Item ID
			s_TotalCost,															//Cost
			"#63a935ff",															//Cost Text Colour
			"confirm_cancel", 												//Button Type
			"BUY",																	//Button Text One
			"#e2f4daff",															//Button BG Colour
			"#84bb29ff",															//Button Shadow Colour
			"NO", 																	//Button Text Two
			"#ffffffff",															//Button BG Colour Two
			"#880000ff",															//Button Shadow Colour Two
			"bg_sample",															//Image To Show
			"shop-script",															//Identifier
			string.Empty,															//Input Type Placeholder
			string.Empty,															//Text Message AppendEnd Temp
			s_IAPOrGoldORGems.ToLower()												//Item cost type (eg: gold or iap)
		};
		
		msgbox_Reference.CreateMessageBox(a_OptionsToPass);
		msgbox_Reference.gameObject.SetActive(true);
	}

	/// <summary>
	/// Wired to each locked slot's button. It plays the error sound, shows the required rank in the
	/// secondary box and shakes that box.
	/// </summary>
	public void MessageItemLocked(string s_MinimumRankRequiredToPurchase)
	{
		AudioSource audioSource = gameObject.GetComponent<AudioSource>();
		audioSource.PlayOneShot(audioclip_Error);		

		string[] a_OptionsToPass = new string[]  
		{
			"Rank Locked!",															//Text Header
			"#57a01aff",															//Header BG Colour
			"#f3f7e9ff",															//Text BG Colour
			"#ffffffff", 															//Text Colour
			"message_only", 														//Text Mode
			"Sorry, you require RANK " + s_MinimumRankRequiredToPurchase + " to unlock and purchase this item!",		//Text Message
			"#63a935ff",															//Text Message Colour
			"Sorry, you require RANK " + s_MinimumRankRequiredToPurchase + " to unlock and purchase this item!",		//Temp Text Message
			"#63a935ff",															//Temp Text Message Colour
			string.Empty,															//Virtual Item ID
			string.Empty,															//Cost
			"#63a935ff",															//Cost Text Colour
			"confirm_only", 														//Button Type
			"OKAY",																	//Button Text One
			"#e2f4daff",															//Button BG Colour
			"#84bb29ff",															//Button Shadow Colour
			"NO", 																	//Button Text Two
			"#00ff00ff",															//Button BG Colour Two
			"#ffff00ff",															//Button Shadow Colour Two
			"bg_sample",															//Image To Show
			"4123214",															//Identifier
			string.Empty,															//Input Type Placeholder
			string.Empty,															//Text Message AppendEnd Temp
			string.Empty															//Item cost type (eg: gold or iap)
		};

		msgbox_ReferenceSecondary.CreateMessageBox(a_OptionsToPass);
		msgbox_ReferenceSecondary.gameObject.SetActive(true);
		// Shakes the box for 0.1 seconds.
		iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1f, -1f, -1f), 0.1f);
	}

    /// <summary>
    /// Starts a build for one item. It saves the item's countdown, marks the slot active with the
    /// item id and original time, shows the item image and lives price, and switches on the
    /// countdown in Update. Every key comes from the same stored value, so only one build slot is
    /// in use at a time.
    /// </summary>
    public void BuildingItemSetup(string s_ProductIDIn, int n_Seconds)
    {
        // This per-item timer is decremented by CheckBuildingItemUpdate. The same seconds are
        // saved under _ot as the denominator of the progress bar.
        DataIO.instance.SaveData(s_ProductIDIn + "_timer", n_Seconds.ToString());

        int n_JobCount = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p"));
        n_JobCount++;        
        DataIO.instance.SaveData("6xS07VzQuo_" + n_JobCount + "_A", "1");
        DataIO.instance.SaveData("6xS07VzQuo_" + n_JobCount + "_pid", s_ProductIDIn);
        DataIO.instance.SaveData("6xS07VzQuo_" + n_JobCount + "_ot", n_Seconds.ToString());        
        // The slot's _l value must already exist and parse as an int; the remote n_LivesToComplete
        // replaces it when that setting is present.
        int n_Lives = int.Parse(DataIO.instance.LoadData("6xS07VzQuo_" + n_JobCount + "_l"));
        n_Lives = RemoteSettings.GetInt("n_LivesToComplete", n_Lives);
        txt_BTNCompleteFasterLives.text = n_Lives + " LIVES\nFINISH NOW";
        txt_DoingItemUpgradeTimer.text = string.Empty;

        Sprite ImageChange = Resources.Load<Sprite>(s_ProductIDIn);
        img_BuildingItemProductImage.sprite = ImageChange;
        img_BuildingItemProductImage.gameObject.SetActive(true);

        b_ItemPurchasedWaiting = true;
        s_ProductIDToUpdate = s_ProductIDIn;
        // Restarting the frame counter delays the first tick by about a second.
        n_FrameCounter = 0;

        // Refreshes which early-finish buttons the panel offers before it is shown.
        CheckWhichButtonsToShowBasedOnDate();

        go_DoingItemUpgrade.SetActive(true);
    }

    /// <summary>
    /// Finishes the current build, whether its timer ran out or lives, an ad, a share or a signup
    /// ended it early. It passes the id to CustomMainGameManager and runs DoVirtualItemPurchase
    /// there, then sets the timer and slot keys to "0" so ResetShopView reads the slot as idle.
    /// </summary>
    public void CompleteBuildingMode(string s_ProductIDIn)
    {	
		CustomMainGameManager customMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
        customMainGameManager.s_VirtualItemIDToPurchase = s_ProductIDIn;
        // The method is looked up by name through Unity's Invoke, so it must keep exactly this
        // name on CustomMainGameManager.
        customMainGameManager.Invoke("DoVirtualItemPurchase", 0.0f);		
        DataIO.instance.SaveData(s_ProductIDIn + "_timer", "0");
        
        int n_JobCount = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p"));
        n_JobCount++;
        DataIO.instance.SaveData("6xS07VzQuo_" + n_JobCount + "_A", "0");
        DataIO.instance.SaveData("6xS07VzQuo_" + n_JobCount + "_pid", "0");
        DataIO.instance.SaveData("6xS07VzQuo_" + n_JobCount + "_ot", "0");

        // Clearing this stops Update's countdown.
        b_ItemPurchasedWaiting = false;
        
        img_BuildingItemProductImage.gameObject.SetActive(false);
        s_ProductIDToUpdate = string.Empty;
        n_FrameCounter = 0;

        go_DoingItemUpgrade.SetActive(false);

        AudioSource audioSource = gameObject.GetComponent<AudioSource>();
        audioSource.PlayOneShot(audioclip_BuildCompleted);			
    }

    /// <summary>
    /// Ends the build by spending lives. The price is the slot's _l value or the remote override;
    /// with enough lives they are removed and the build completes. Otherwise the lives shop opens
    /// with a notice, for example a price of 5 with 3 lives owned removes nothing.
    /// </summary>
    public void btn_CompleteWithLives()
    {
        DataIO.instance.AnalyticsUpdate("App Data", "Building", "User Hit Lives Button");

        int n_JobCount = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p"));
        n_JobCount++;
        int n_Lives = int.Parse(DataIO.instance.LoadData("6xS07VzQuo_" + n_JobCount + "_l"));
        n_Lives = RemoteSettings.GetInt("n_LivesToComplete", n_Lives);

        int n_TotalLives = Monetizer.instance.GetTotalLives();
        if(n_TotalLives >= n_Lives)
        {
            Monetizer.instance.RemoveLives(n_Lives);

            string s_IDForItemInQue = DataIO.instance.LoadData("6xS07VzQuo_" + n_JobCount + "_pid");
            CompleteBuildingMode(s_IDForItemInQue);
        }
        else
        {
			CustomMainGameManager customMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
			customMainGameManager.btn_ShowShop("lives");

			string[] a_OptionsToPass = new string[]  
			{
				"Not Enough Lives",														//Text Header
				"#57a01aff",															//Header BG Colour
				"#f3f7e9ff",															//Text BG Colour
				"#ffffffff", 															//Text Colour
				"message_only", 														//Text Mode
				"Not enough lives, please purchase more lives.",						//Text Message
				"#63a935ff",															//Text Message Colour
				"Not enough lives, please purchase more lives.",						//Temp Text Message
				"#63a935ff",															//Temp Text Message Colour
				string.Empty,															//Virtual Item ID
				string.Empty,															//Cost
				"#63a935ff",															//Cost Text Colour
				"confirm_only", 														//Button Type
				"OKAY",																	//Button Text One
				"#e2f4daff",															//Button BG Colour
				"#84bb29ff",															//Button Shadow Colour
				"NO", 																	//Button Text Two
				"#00ff00ff",															//Button BG Colour Two
				"#ffff00ff",															//Button Shadow Colour Two
				"bg_sample",															//Image To Show
				"4123469",															//Identifier
				string.Empty,															//Input Type Placeholder
				string.Empty,															//Text Message AppendEnd Temp
				string.Empty															//Item cost type (eg: gold or iap)
			};

			msgbox_ReferenceSecondary.CreateMessageBox(a_OptionsToPass);
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1f, -1f, -1f), 0.1f);
			// Also shakes the ad button, the other way to finish.
			iTween.ShakeScale(go_BTNCompleteFasterAds.gameObject, new Vector3(-1f, -1f, -1f), 0.1f);
			
			AudioSource audioSource = gameObject.GetComponent<AudioSource>();
			audioSource.PlayOneShot(audioclip_Error);		
        }
    }

    /// <summary>
    /// Decides which early-finish buttons show. After a day or more since the last open it saves
    /// the current time and zeroes the ad-view and share counters. Then the ad button shows below 3
    /// ad views, the signup button shows until the signup is stored as "1", and the share button
    /// shows only after signup and before the first share.
    /// </summary>
    public void CheckWhichButtonsToShowBasedOnDate()
    {
        if(Monetizer.instance.TimeInDaysSinceLastTimeAppWasOpened() >= 1)
        {
            // DateTime.ToBinary keeps the time's kind, so the saved value converts back exactly
            // with DateTime.FromBinary.
            DataIO.instance.SaveData("42qIVzrCtU_pd", System.DateTime.Now.ToBinary().ToString());
            DataIO.instance.SaveData("42qIVzrCtU_av", "0");
            DataIO.instance.SaveData("42qIVzrCtU_ss", "0");

            string s_AdViews = DataIO.instance.LoadData("42qIVzrCtU_av");
            // The counter must parse as an int; for example, 2 views show the button and 3 hide
            // it.
            if(int.Parse(s_AdViews) < 3)
            {
                go_BTNCompleteFasterAds.gameObject.SetActive(true);
            }
            else if(int.Parse(s_AdViews) >= 3)
            {
                go_BTNCompleteFasterAds.gameObject.SetActive(false);
            }

            string s_EmailSignup = DataIO.instance.LoadData("42qIVzrCtU_jm");
            // A stored value other than "1" or "0" leaves the signup and share buttons unchanged.
            if(s_EmailSignup == "1")
            {
                go_BTNCompleteFasterEmailList.gameObject.SetActive(false);

                string s_SocialShares = DataIO.instance.LoadData("42qIVzrCtU_ss");
                if(int.Parse(s_SocialShares) < 1)
                {
                    go_BTNCompleteFasterShare.gameObject.SetActive(true);
                }
                else if(int.Parse(s_SocialShares) >= 1)
                {
                    go_BTNCompleteFasterShare.gameObject.SetActive(false);
                }

                
            }
            else if(s_EmailSignup == "0")
            {
                go_BTNCompleteFasterEmailList.gameObject.SetActive(true);
                go_BTNCompleteFasterShare.gameObject.SetActive(false);
            }
        }
        else if(Monetizer.instance.TimeInDaysSinceLastTimeAppWasOpened() < 1)
        {
            string s_AdViews = DataIO.instance.LoadData("42qIVzrCtU_av");
            if(int.Parse(s_AdViews) < 3)
            {
                go_BTNCompleteFasterAds.gameObject.SetActive(true);
            }
            else if(int.Parse(s_AdViews) >= 3)
            {
                go_BTNCompleteFasterAds.gameObject.SetActive(false);
            }

            string s_EmailSignup = DataIO.instance.LoadData("42qIVzrCtU_jm");
            if(s_EmailSignup == "1")
            {
                go_BTNCompleteFasterEmailList.gameObject.SetActive(false);

                string s_SocialShares = DataIO.instance.LoadData("42qIVzrCtU_ss");
                if(int.Parse(s_SocialShares) < 1)
                {
                    go_BTNCompleteFasterShare.gameObject.SetActive(true);
                }
                else if(int.Parse(s_SocialShares) >= 1)
                {
                    go_BTNCompleteFasterShare.gameObject.SetActive(false);
                }

                
            }
            else if(s_EmailSignup == "0")
            {
                go_BTNCompleteFasterEmailList.gameObject.SetActive(true);
                go_BTNCompleteFasterShare.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Asks for a rewarded ad to finish the build. The view is counted as soon as the button is
    /// pressed, before the video is shown; the build is completed later by
    /// RewardPlayerAfterWatchingRewardedVideo when the reward event fires with this screen's flag
    /// set.
    /// </summary>
    public void btn_CompleteWithAdView()
    {
        DataIO.instance.AnalyticsUpdate("App Data", "Building", "User Hit Ad Button");

        CheckWhichButtonsToShowBasedOnDate();

        string s_AdViews = DataIO.instance.LoadData("42qIVzrCtU_av");
        int n_AdViews = int.Parse(s_AdViews);
        n_AdViews++;
        DataIO.instance.SaveData("42qIVzrCtU_av", n_AdViews.ToString());

        b_WatchingAdOrSocialShare = true;

        CustomMainGameManager customMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
        // Only this screen's reward flag is set, so the coming reward is handled here and not as
        // an item purchase by the manager.
        customMainGameManager.s_VirtualItemIDToPurchase = string.Empty;
        customMainGameManager.b_RewardedVideo_CustomShopZone = true;	
        customMainGameManager.b_RewardedVideo_CustomMainGameManager = false;
        customMainGameManager.b_RewardedVideo_GameAndLevelSelect = false;
        Monetizer.instance.ShowRewardedVideo();
    }

    /// <summary>
    /// Completes the build as soon as ShareLink returns, without waiting for any share result, then
    /// counts one share. The flag set before ShareLink is cleared again right after it.
    /// </summary>
    public void btn_CompleteWithShare()
    {
        DataIO.instance.AnalyticsUpdate("App Data", "Building", "User Hit Share Button");

        CheckWhichButtonsToShowBasedOnDate();

        b_WatchingAdOrSocialShare = true;
        Monetizer.instance.ShareLink();

        b_WatchingAdOrSocialShare = false;
        int n_CharacterID = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p"));
        n_CharacterID++;
        string s_IDForItemInQue = DataIO.instance.LoadData("6xS07VzQuo_" + n_CharacterID + "_pid");
        CompleteBuildingMode(s_IDForItemInQue);

        string s_SocialShares = DataIO.instance.LoadData("42qIVzrCtU_ss");
        int n_SocialShares = int.Parse(s_SocialShares);
        n_SocialShares++;
        DataIO.instance.SaveData("42qIVzrCtU_ss", n_SocialShares.ToString());
    }

    /// <summary>
    /// Reverses btn_LoadScrollStore: shows the menus again, then hides this screen, which also runs
    /// OnDisable.
    /// </summary>
    public void btn_CloseCustomShopZone()
    {
		if(go_CharacterMovementButtons_MiddleMenu != null)
		{
			go_CharacterMovementButtons_MiddleMenu.SetActive(true);
		}	

		if(go_MainMenuBase_MainMenu != null)
		{
			go_MainMenuBase_MainMenu.SetActive(true);
		}	

		this.gameObject.SetActive(false);	
    }

    /// <summary>
    /// Gives the same completion and share count as btn_CompleteWithShare without opening the share
    /// link; the counter rises before the completion here and after it there.
    /// </summary>
    public void btn_FinalizeCompleteWithShare()
    {
        CheckWhichButtonsToShowBasedOnDate();
        
        string s_SocialShares = DataIO.instance.LoadData("42qIVzrCtU_ss");
        int n_SocialShares = int.Parse(s_SocialShares);
        n_SocialShares++;
        DataIO.instance.SaveData("42qIVzrCtU_ss", n_SocialShares.ToString());
        int n_CharacterID = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p"));
        n_CharacterID++;
        string s_IDForItemInQue = DataIO.instance.LoadData("6xS07VzQuo_" + n_CharacterID + "_pid");
        CompleteBuildingMode(s_IDForItemInQue);
    }

    /// <summary>
    /// Consent is checked first, then a non-empty name and email; only then is the form sent.
    /// Either failure plays the error sound and shows a shaken notice in the secondary box.
    /// </summary>
    public void btn_CompleteWithJoinMailingList()
    {
        if(checkbox_Consent.isOn == true)
        {
            if(input_Email.text != string.Empty && input_Email.text != null && input_Name.text != string.Empty && input_Name.text != null)
            {
                StartCoroutine(SendToMailChimp());
            }
            else
            {
                DataIO.instance.AnalyticsUpdate("App Data", "Mailing List Signup", "Did Not Enter Name Or Email");

				AudioSource audioSource = gameObject.GetComponent<AudioSource>();
				audioSource.PlayOneShot(audioclip_Error);		

                // Same 24 positions as the labelled options arrays in this class.
                string[] a_OptionsToPass = new string[]  
                {
                    "Error",
                    "#57a01aff",
                    "#f3f7e9ff",
                    "#ffffffff",
                    "message_only",
                    "Please enter Name and Email",
                    "#63a935ff",
                    "Please enter Name and Email",
                    "#63a935ff",
                    string.Empty,
                    string.Empty,
                    "#63a935ff",
                    "confirm_only",
                    "OKAY",
                    "#e2f4daff",
                    "#84bb29ff",
                    "NO",
                    "#00ff00ff",
                    "#ffff00ff",
                    "bg_sample",
                    "4123214",
                    string.Empty,
                    string.Empty,
					string.Empty
                };

				msgbox_ReferenceSecondary.CreateMessageBox(a_OptionsToPass);
				msgbox_ReferenceSecondary.gameObject.SetActive(true);
				iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1f, -1f, -1f), 0.1f);
            }
        }
        else
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Mailing List Signup", "Did Not Consent");

			AudioSource audioSource = gameObject.GetComponent<AudioSource>();
			audioSource.PlayOneShot(audioclip_Error);		

            string[] a_OptionsToPass = new string[]  
            {
                "Error",
                "#57a01aff",
                "#f3f7e9ff",
                "#ffffffff",
                "message_only",
                "Please consent to receiving our email",
                "#63a935ff",
                "Please consent to receiving our email",
                "#63a935ff",
                string.Empty,
                string.Empty,
                "#63a935ff",
                "confirm_only",
                "OKAY",
                "#e2f4daff",
                "#84bb29ff",
                "NO",
                "#00ff00ff",
                "#ffff00ff",
                "bg_sample",
                "4123214",
                string.Empty,
                string.Empty,
				string.Empty
            };

			msgbox_ReferenceSecondary.CreateMessageBox(a_OptionsToPass);
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1f, -1f, -1f), 0.1f);
        }
    }
    /// <summary>
    /// Posts the name and email as a form to the signup address, which the remote setting
    /// s_MailChipSignupFormLink can replace. On success it closes the overlay, hides the signup
    /// button, stores "1" for CheckWhichButtonsToShowBasedOnDate and completes the current build.
    /// On error it only records analytics, leaving the overlay open for another try.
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
        s_MailChipSignupFormLink = RemoteSettings.GetString("s_MailChipSignupFormLink", s_MailChipSignupFormLink);
        WWW w = new WWW(s_MailChipSignupFormLink, form);
        // Yielding a WWW resumes the coroutine once the request has finished, with error set or
        // the response ready.
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Mailing List Signup", "Error");
        }
        else
        {
            DataIO.instance.AnalyticsUpdate("App Data", "Mailing List Signup", "Success");
            go_OverlayEmailList.gameObject.SetActive(false);
			go_BTNCompleteFasterEmailList.SetActive(false);
            DataIO.instance.SaveData("42qIVzrCtU_jm", "1");

            int n_CharacterID = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p"));
            n_CharacterID++;
            string s_IDForItemInQue = DataIO.instance.LoadData("6xS07VzQuo_" + n_CharacterID + "_pid");
            CompleteBuildingMode(s_IDForItemInQue);
        }
    }

    /// <summary>
    /// One countdown tick, called from Update. It reloads the item image and lives label, then
    /// takes one second off the saved timer and either saves the new value with an H/M/S label or
    /// completes the build. The timer only moves while ticks run, so time with the app closed does
    /// not count.
    /// </summary>
    public void CheckBuildingItemUpdate()
    {
        int n_JobCount = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p"));
        n_JobCount++;
        string s_IDForItemInQue = DataIO.instance.LoadData("6xS07VzQuo_" + n_JobCount + "_pid");
        string s_ItemTimer = DataIO.instance.LoadData(s_IDForItemInQue + "_timer");

        Sprite ImageChange = Resources.Load<Sprite>(s_IDForItemInQue);
        img_BuildingItemProductImage.sprite = ImageChange;
        if(img_BuildingItemProductImage.gameObject.activeSelf == false)
        {
            img_BuildingItemProductImage.gameObject.SetActive(true);
        }

        int n_Lives = int.Parse(DataIO.instance.LoadData("6xS07VzQuo_" + n_JobCount + "_l"));
        n_Lives = RemoteSettings.GetInt("n_LivesToComplete", n_Lives);
        txt_BTNCompleteFasterLives.text = n_Lives + " LIVES\nFINISH NOW";

        string s_OriginalTime = DataIO.instance.LoadData("6xS07VzQuo_" + n_JobCount + "_ot");

        // With no saved timer, the progress bar and countdown text are left as they were.
        if(s_ItemTimer != string.Empty && s_ItemTimer != null)
        {            
            float f_OriginalTime = float.Parse(s_OriginalTime);
            float f_CurrentTimeToShow = float.Parse(s_ItemTimer);
            f_CurrentTimeToShow = f_CurrentTimeToShow - 1;
            
            float f_TotalProgress = 0;
            if(f_OriginalTime > 0)
            {
                // Progress falls from near 1 to 0: an original 60 with a saved 31 gives 30 / 60 =
                // 0.5. An original of 0 leaves the progress at 0.
                f_TotalProgress = f_CurrentTimeToShow / f_OriginalTime;
            }

            if(prg_BuildingItem.gameObject.activeSelf == false)
            {
                prg_BuildingItem.gameObject.SetActive(true);
            }

            prg_BuildingItem.SetValueF(f_TotalProgress);

            // Reaching zero completes the build instead of saving a new time.
            if(f_CurrentTimeToShow <= 0)
            {
                string s_IDForItemInQue2 = DataIO.instance.LoadData("6xS07VzQuo_" + n_JobCount + "_pid");
                CompleteBuildingMode(s_IDForItemInQue2);
            }
            else if(f_CurrentTimeToShow > 0)
            {
                // Saved on every tick, so a rebuild or restart resumes from the last saved second.
                DataIO.instance.SaveData(s_IDForItemInQue + "_timer", f_CurrentTimeToShow.ToString()); 

                // Integer division splits the seconds: 3725 shows as 1 Hrs 2 Min 5 Sec.
                int Hours = ((int)f_CurrentTimeToShow) / 3600;
                int Minutes = ((int)f_CurrentTimeToShow % 3600) / 60;
                int Seconds = ((int)f_CurrentTimeToShow % 60);
                
                txt_DoingItemUpgradeTimer.text = Hours + " Hrs " + Minutes + " Min " + Seconds + " Sec";
            }		
        }        
    }

    /// <summary>
    /// Asks Monetizer to buy the item and acts on the returned string. Either success starts a
    /// build with the item's upgrade time, and too little gold or gems opens that currency's shop
    /// with a notice. No purchase, or an item already owned, plays the error sound with a notice;
    /// any other result does nothing.
    /// </summary>
    public void Button_Click_Purchase_Item_Action(string s_VirtualItemID)
    {
        string s_PurchaseResult = Monetizer.instance.DoPurchaseOfVirtualItem(s_VirtualItemID);
        if(s_PurchaseResult == "purchase_consumable_success" || s_PurchaseResult == "purchase_non_consumable_success")
        {
            int n_TimeInSeconds = Monetizer.instance.GetTimeRequiredForUpgrade(s_VirtualItemID);
            BuildingItemSetup(s_VirtualItemID, n_TimeInSeconds);
            // Writes the same timer and original time under the keys BuildingItemSetup uses.
            DataIO.instance.SaveData(s_VirtualItemID + "_timer", n_TimeInSeconds.ToString());

            int n_JobCount = int.Parse(DataIO.instance.LoadData("5vN7v4MD6p"));
            n_JobCount++;
            DataIO.instance.SaveData("6xS07VzQuo_" + n_JobCount + "_ot", n_TimeInSeconds.ToString());
        }
        else if(s_PurchaseResult == "not_enough_gold_to_buy")
        {
			CustomMainGameManager customMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
			customMainGameManager.btn_ShowShop("gold");

			string[] a_OptionsToPass = new string[]  
			{
				"Not Enough Gold To Buy Item!",											//Text Header
				"#57a01aff",															//Header BG Colour
				"#f3f7e9ff",															//Text BG Colour
				"#ffffffff", 															//Text Colour
				"message_only", 														//Text Mode
				"Sorry, you do not have enough GOLD to buy this item! Please buy more gold.",		//Text Message
				"#63a935ff",															//Text Message Colour
				"Sorry, you do not have enough GOLD to buy this item! Please buy more gold.",		//Temp Text Message
				"#63a935ff",															//Temp Text Message Colour
				string.Empty,															//Virtual Item ID
				string.Empty,															//Cost
				"#63a935ff",															//Cost Text Colour
				"confirm_only", 														//Button Type
				"OKAY",																	//Button Text One
				"#e2f4daff",															//Button BG Colour
				"#84bb29ff",															//Button Shadow Colour
				"NO", 																	//Button Text Two
				"#00ff00ff",															//Button BG Colour Two
				"#ffff00ff",															//Button Shadow Colour Two
				"bg_sample",															//Image To Show
				"4123214",															//Identifier
				string.Empty,															//Input Type Placeholder
				string.Empty,															//Text Message AppendEnd Temp
				string.Empty															//Item cost type (eg: gold or iap)
			};

			msgbox_ReferenceSecondary.CreateMessageBox(a_OptionsToPass);
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1f, -1f, -1f), 0.1f);
        }
		else if(s_PurchaseResult == "not_enough_gems_to_buy")
        {
			CustomMainGameManager customMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
			customMainGameManager.btn_ShowShop("gems");

			string[] a_OptionsToPass = new string[]  
			{
				"Not Enough Gems To Buy Item!",											//Text Header
				"#57a01aff",															//Header BG Colour
				"#f3f7e9ff",															//Text BG Colour
				"#ffffffff", 															//Text Colour
				"message_only", 														//Text Mode
				"Sorry, you do not have enough GEMS to buy this item! Please buy more gems.",		//Text Message
				"#63a935ff",															//Text Message Colour
				"Sorry, you do not have enough GEMS to buy this item! Please buy more gems.",		//Temp Text Message
				"#63a935ff",															//Temp Text Message Colour
				string.Empty,															//Virtual Item ID
				string.Empty,															//Cost
				"#63a935ff",															//Cost Text Colour
				"confirm_only", 														//Button Type
				"OKAY",																	//Button Text One
				"#e2f4daff",															//Button BG Colour
				"#84bb29ff",															//Button Shadow Colour
				"NO", 																	//Button Text Two
				"#00ff00ff",															//Button BG Colour Two
				"#ffff00ff",															//Button Shadow Colour Two
				"bg_sample",															//Image To Show
				"4123214",															//Identifier
				string.Empty,															//Input Type Placeholder
				string.Empty,															//Text Message AppendEnd Temp
				string.Empty															//Item cost type (eg: gold or iap)
			};

			msgbox_ReferenceSecondary.CreateMessageBox(a_OptionsToPass);
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1f, -1f, -1f), 0.1f);
        }
		else if(s_PurchaseResult == "no_purchase_made")
		{
			AudioSource audioSource = gameObject.GetComponent<AudioSource>();
			audioSource.PlayOneShot(audioclip_Error);		

			string[] a_OptionsToPass = new string[]  
			{
				"No Purchase Made",														//Text Header
				"#57a01aff",															//Header BG Colour
				"#f3f7e9ff",															//Text BG Colour
				"#ffffffff", 															//Text Colour
				"message_only", 														//Text Mode
				"No Purchase was made.",												//Text Message
				"#63a935ff",															//Text Message Colour
				"No Purchase was made.",												//Temp Text Message
				"#63a935ff",															//Temp Text Message Colour
				string.Empty,															//Virtual Item ID
				string.Empty,															//Cost
				"#63a935ff",															//Cost Text Colour
				"confirm_only", 														//Button Type
				"OKAY",																	//Button Text One
				"#e2f4daff",															//Button BG Colour
				"#84bb29ff",															//Button Shadow Colour
				"NO", 																	//Button Text Two
				"#00ff00ff",															//Button BG Colour Two
				"#ffff00ff",															//Button Shadow Colour Two
				"bg_sample",															//Image To Show
				"4123214",															//Identifier
				string.Empty,															//Input Type Placeholder
				string.Empty,															//Text Message AppendEnd Temp
				string.Empty															//Item cost type (eg: gold or iap)
			};

			msgbox_ReferenceSecondary.CreateMessageBox(a_OptionsToPass);
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1f, -1f, -1f), 0.1f);
		}
        else if(s_PurchaseResult == "already_unlocked")
        {
			AudioSource audioSource = gameObject.GetComponent<AudioSource>();
			audioSource.PlayOneShot(audioclip_Error);		

			string[] a_OptionsToPass = new string[]  
			{
				"Item Already Purchased",												//Text Header
				"#57a01aff",															//Header BG Colour
				"#f3f7e9ff",															//Text BG Colour
				"#ffffffff", 															//Text Colour
				"message_only", 														//Text Mode
				"This item has already been purchased.",								//Text Message
				"#63a935ff",															//Text Message Colour
				"This item has already been purchased.",								//Temp Text Message
				"#63a935ff",															//Temp Text Message Colour
				string.Empty,															//Virtual Item ID
				string.Empty,															//Cost
				"#63a935ff",															//Cost Text Colour
				"confirm_only", 														//Button Type
				"OKAY",																	//Button Text One
				"#e2f4daff",															//Button BG Colour
				"#84bb29ff",															//Button Shadow Colour
				"NO", 																	//Button Text Two
				"#00ff00ff",															//Button BG Colour Two
				"#ffff00ff",															//Button Shadow Colour Two
				"bg_sample",															//Image To Show
				"4123214",															//Identifier
				string.Empty,															//Input Type Placeholder
				string.Empty,															//Text Message AppendEnd Temp
				string.Empty															//Item cost type (eg: gold or iap)
			};

			msgbox_ReferenceSecondary.CreateMessageBox(a_OptionsToPass);
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1f, -1f, -1f), 0.1f);
        }
    }	
	
	/// <summary>
	/// Accepts RRGGBB or RRGGBBAA, optionally prefixed by # or 0x, with alpha defaulting to 255.
	/// For "#0000ff" the result is r 0, g 0, b 255, a 255. Fewer than six hex digits make Substring
	/// throw, and a non-hex pair makes byte.Parse throw.
	/// </summary>
	public static Color hexToColor(string hex)
    {
        hex = hex.Replace ("0x", "");//in case the string is formatted 0xFFFFFF
        hex = hex.Replace ("#", "");//in case the string is formatted #FFFFFF
        byte a = 255;//assume fully visible unless specified in hex
        byte r = byte.Parse(hex.Substring(0,2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2,2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4,2), NumberStyles.HexNumber);
        //Only use alpha if the string has enough characters
        if(hex.Length == 8){
            a = byte.Parse(hex.Substring(6,2), NumberStyles.HexNumber);
        }
        return new Color32(r,g,b,a);
    }

    /// <summary>
    /// Ticks the build countdown about once a second while a build is waiting.
    /// </summary>
    void Update()
    {
        if(b_ItemPurchasedWaiting == true)
        {
            // Frames so far divided by seconds so far is the average frame rate, so a tick fires
            // after about one second's worth of frames. For example, 600 frames in 10 seconds
            // gives 60, so a tick fires every 60 frames.
            float f_CheckFrameCount = Time.frameCount / Time.time;
            n_FrameCounter++;
            if(n_FrameCounter >= (f_CheckFrameCount * 1))
            {
                CheckBuildingItemUpdate();
                n_FrameCounter = 0;
            }
        }
    }
}
