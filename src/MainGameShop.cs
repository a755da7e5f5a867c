using System;
using UnityEngine.UI;
using System.Linq;
using UnityEngine;

public class MainGameShop : MonoBehaviour {
	
	public CustomMessageBox msgbox_Reference;
	public CustomMessageBox msgbox_ReferenceSecondary;
	public Text txt_NoItemsAvailableOverlay;
	public ScrollRect sr_ScrollRect;
	public RectTransform PanelItems;
	public Image img_Button_goldshop,img_Button_gemsshop,img_Button_livesshop,img_Button_itemsshop,img_Button_giftshop;
	public GameObject[] go_ShopItems;

	public Button[] btn_ShopItems;
	public Image[] img_Shop_bgitems;
	public Image[] img_Shop_itemimage;
	public Text[] txt_Shop_unitstopurchase,txt_Shop_itemname;
	public Image[] img_Shop_itemsavingsbg;
	public Text[] txt_Shop_itemsavingstext;
	public Image[] img_Shop_itemmainpurchasebg;
	public Text[] txt_Shop_itempriceamount;
	public Image[] img_Shop_itemcosttype;
	
	public void CreateMainGameShop(string[] s_ProductIDsIN, string s_StoreToShow){
		
		gameObject.SetActive(true);
		
		int int_TotalItems = s_ProductIDsIN.Length;
		
		if (int_TotalItems > 0) {
			
			PanelItems.gameObject.SetActive(true);
			
			for(int i=0;i<go_ShopItems.Length;i++){go_ShopItems[i].SetActive(false);}
			
			//reset shop items to defaults
			PanelItems.sizeDelta = new Vector2(0f,800f);
			// Width is one 600-unit slot per product plus one spare slot, so 3 products give (3 +
			// 1) * 600 = 2400. The 800 height matches the reset on the line above.
			float float_ScrollSize = (int_TotalItems + 1f) * 600f;
			PanelItems.sizeDelta = new Vector2(float_ScrollSize,800f);
			
			ChangeShopButtons(s_StoreToShow);

			// Index i addresses go_ShopItems and every per-item UI array in parallel, so each
			// array needs at least as many entries as s_ProductIDsIN, or this loop throws
			// IndexOutOfRangeException.
			for(int i=0;i<int_TotalItems;i++){

				go_ShopItems[i].SetActive(true);
				
				string[] productdata = Monetizer.instance.GetProductData(s_ProductIDsIN[i]);
				
				// A null lookup leaves slot i switched on but still showing whatever the previous
				// build put there, including its old click listener.
				if (productdata != null) {
					
					// Positional fields from GetProductData. The array needs at least 13 entries, or
					// one of these reads throws.
					string s_ImageProductID = productdata[0];
					string s_PurchaseTypeIAPGoldGems = productdata[5];
					string s_TotalCost = productdata[6];
					string s_ForSaleOrNot = productdata[7];
					string s_SavingsText = productdata[8];
					string s_MainBGColour = productdata[9];
					string s_SavingsBGColour = productdata[10];
					string s_ItemDescription = productdata[11];
					string s_TotalUnitsToPurchase = productdata[12];
					
					img_Shop_bgitems[i].color =  hexToColor(s_MainBGColour);
					img_Shop_itemmainpurchasebg[i].color =  hexToColor(s_MainBGColour);
					
					txt_Shop_unitstopurchase[i].text = s_TotalUnitsToPurchase;
					txt_Shop_itemname[i].text = s_ItemDescription;
					
					if(s_ForSaleOrNot.ToLower() == "sale"){
						img_Shop_itemsavingsbg[i].gameObject.SetActive(true);
						img_Shop_itemsavingsbg[i].color =  hexToColor(s_SavingsBGColour);
						txt_Shop_itemsavingstext[i].gameObject.SetActive(true);
						txt_Shop_itemsavingstext[i].text = s_SavingsText;
					}else{
						img_Shop_itemsavingsbg[i].gameObject.SetActive(false);
						txt_Shop_itemsavingstext[i].gameObject.SetActive(false);
					}
					
					// Slots are reused on every rebuild, so old listeners are cleared first.
					// Without this, one click would open one confirmation per earlier build.
					btn_ShopItems[i].onClick.RemoveAllListeners();
					// The lambda captures copies of this iteration's strings, so each button keeps
					// its own product even after the loop moves on.
					btn_ShopItems[i].onClick.AddListener(() => { Button_Click_Purchase_Confirmation(s_ImageProductID, s_TotalCost, s_PurchaseTypeIAPGoldGems, s_TotalUnitsToPurchase + " " +s_ItemDescription);  });
					img_Shop_itemimage[i].sprite = Resources.Load <Sprite>(s_ImageProductID);
					txt_Shop_itempriceamount[i].text = s_TotalCost;
					
					// Match ignores case. A purchase type other than gold, gems or iap leaves the
					// previous cost icon in place.
					if (s_PurchaseTypeIAPGoldGems.ToLower() == "gold") {
						img_Shop_itemcosttype[i].sprite = Resources.Load <Sprite>("icon_gold");
					} else if (s_PurchaseTypeIAPGoldGems.ToLower() == "gems") {
						img_Shop_itemcosttype[i].sprite = Resources.Load <Sprite>("icon_gems");
					}else if (s_PurchaseTypeIAPGoldGems.ToLower() == "iap") {
						img_Shop_itemcosttype[i].sprite = Resources.Load <Sprite>("icon_iap");
					}
					
				}
			}

			txt_NoItemsAvailableOverlay.gameObject.SetActive(false);

			// Resets the scroll to the first item. This runs after the content width is set, so
			// the position applies to the new layout.
			sr_ScrollRect.horizontalNormalizedPosition = 0f;
		}else if(int_TotalItems <= 0){

			ChangeShopButtons(s_StoreToShow);

			txt_NoItemsAvailableOverlay.gameObject.SetActive(true);
			HideAllObjects();
		}
	}

	/// <summary>
	/// Sets the named tab to "shop_tab_f" and every other tab to "shop_tab_n". Matching ignores
	/// case, and an unknown name leaves all five tab sprites as they were.
	/// </summary>
	private void ChangeShopButtons(string s_StoreToShow){
		
		if (s_StoreToShow.ToLower() == "gold") {
			
			img_Button_goldshop.sprite = Resources.Load <Sprite>("shop_tab_f");
			img_Button_gemsshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_livesshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_itemsshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_giftshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			
		} else if (s_StoreToShow.ToLower() == "gems") {
			
			img_Button_goldshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_gemsshop.sprite = Resources.Load <Sprite>("shop_tab_f");
			img_Button_livesshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_itemsshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_giftshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			
		} else if (s_StoreToShow.ToLower() == "lives") {
			
			img_Button_goldshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_gemsshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_livesshop.sprite = Resources.Load <Sprite>("shop_tab_f");
			img_Button_itemsshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_giftshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			
		} else if (s_StoreToShow.ToLower() == "items") {
			
			img_Button_goldshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_gemsshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_livesshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_itemsshop.sprite = Resources.Load <Sprite>("shop_tab_f");
			img_Button_giftshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			
		} else if (s_StoreToShow.ToLower() == "gifts") {
			
			img_Button_goldshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_gemsshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_livesshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_itemsshop.sprite = Resources.Load <Sprite>("shop_tab_n");
			img_Button_giftshop.sprite = Resources.Load <Sprite>("shop_tab_f");
			
		}
		
	}
	

	private void HideAllObjects(){

		PanelItems.gameObject.SetActive(false);
	}
	
	/**
	 * Called when the object gets activated
	 */
	void OnEnable(){

	}

	/// <summary>
	/// Parses "RRGGBB" or "RRGGBBAA", with any "0x" or "#" removed first. Alpha stays 255 unless
	/// exactly eight hex digits remain, so "#57a01aff" gives (0x57, 0xa0, 0x1a, 0xff). Fewer than
	/// six digits throws from Substring, and non-hex digits throw from byte.Parse.
	/// </summary>
	private static Color hexToColor(string hex) {
		hex = hex.Replace ("0x", string.Empty);
		hex = hex.Replace ("#", string.Empty);
		byte a = 255;
		byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
		if (hex.Length == 8) {
			a = byte.Parse (hex.Substring (6, 2), System.Globalization.NumberStyles.HexNumber);
		}
		
		return new Color32(r, g, b, a);
	}
	
	public void Button_Click_Purchase_Confirmation(string s_VirtualItemID, string s_TotalCost, string s_IAPOrGoldORGems, string s_Description){

		// Free ad items are recognised only by this substring in the ID. Each one has its own
		// stored view count, kept under its ID as the key.
		if (s_VirtualItemID.Contains ("com.brilavel.free_")) {
			string str_DailyViewTotal = DataIO.instance.LoadData(s_VirtualItemID,false);
			// Allows at most three views. The counter is raised and saved before the ad box is
			// shown, so cancelling the box still uses up a view. int.Parse throws if the stored
			// value is empty or not a number.
			if(int.Parse(str_DailyViewTotal) < 3){
				int int_UpdateCounter = 1 + int.Parse (str_DailyViewTotal);
				DataIO.instance.SaveData (s_VirtualItemID, int_UpdateCounter.ToString (), false);

				// The order of entries is what CreateMessageBox expects, so only change values and
				// never positions. The last entries name the target screen and the purchase
				// action. The cost slot is left empty because ad items have no price.
				string[] properties = new string[]{"Watch Ad?" // Title text only
					, "#57a01aff" /* Title bar colour */, "#f3f7e9ff" /* Main BG colour */, "#ffffffff" /* Title text colour */
					, "message_with_image" /* Overlay type */
					, "Watch Ad and Earn '" + s_Description + "'?", "#63a935ff" /* Message Text Colour*/
					, "Watch Ad and Earn '" + s_Description + "'? ", "#63a935ff" /* Product Description Text */
					, ""+s_VirtualItemID, "", "#63a935ff" /* Product Description BarColour */,"confirm_cancel" /*Button type */
					, "WATCH AD", "#e2f4daff"/*Yes button text*/
					, "#84bb29ff" /*Yes button colour*/, "NO", "#ffffffff"/*No button text */, "#880000ff" /*No button colour */
					, "bg_sample" /* Bg type */
					, "main-game-shop", "DoVirtualItemPurchase", "", ""};
				msgbox_Reference.CreateMessageBox(properties);
				msgbox_Reference.gameObject.SetActive(true);
				
				// The manager is found by object name on every call, so renaming that GameObject
				// breaks this lookup. The chosen ID is stored on the manager for the confirm
				// action to read.
				CustomMainGameManager manager = GameObject.Find ("CustomMainGameManager").GetComponent<CustomMainGameManager> ();
				manager.s_VirtualItemIDToPurchase = s_VirtualItemID;
			}else{
				CustomMainGameManager manager = GameObject.Find ("CustomMainGameManager").GetComponent<CustomMainGameManager> ();
				AudioSource audiosource = manager.gameObject.GetComponent<AudioSource> ();
				audiosource.PlayOneShot (Monetizer.instance.audioclip_Error);
				
				// In a "confirm_only" box the "NO" entries still fill their positions to keep the
				// array layout. The numeric string sits where the callback target goes in the ad
				// box.
				string[] properties = new string[]{"MAXIMUM DAILY AD VIEWS REACHED" // Title text only
					, "#57a01aff" /* Title bar colour */, "#f3f7e9ff" /* Main BG colour */, "#ffffffff" /* Title text colour */
					, "message_only" /* Overlay type */
					, "Max daily ad views reached for this item. Please try another item or try again tomorrow.", "#63a935ff" /* Message Text Colour*/
					, "Max daily ad views reached for this item. Please try another item or try again tomorrow.", "#63a935ff" /* Product Description Text */
					, ""+s_VirtualItemID, "", "#63a935ff" /* Product Description BarColour */,"confirm_only" /*Button type */
					, "OK", "#e2f4daff"/*Yes button text*/
					, "#84bb29ff" /*Yes button colour*/, "NO", "#ffffffff"/*No button text */, "#880000ff" /*No button colour */
					, "bg_sample" /* Bg type */
					, "2873459", "", "", ""};
				msgbox_Reference.CreateMessageBox(properties);
				msgbox_Reference.gameObject.SetActive(true);
				
				iTween.ShakePosition (msgbox_Reference.gameObject, new Vector3 (-1f, -1f, -1f), 0.1f);
			}
		}else{
			// For paid items the cost and the lower-cased currency type are passed through, so the
			// confirm box can show the price and charge the right currency.
			string[] properties = new string[]{"Item Purchase?" // Title text only
				, "#57a01aff" /* Title bar colour */, "#f3f7e9ff" /* Main BG colour */, "#ffffffff" /* Title text colour */
				, "message_with_image" /* Overlay type */
				, "Do you wish to purchase '" + s_Description + "'?", "#63a935ff" /* Message Text Colour*/
				, "Do you wish to purchase '" + s_Description + "'? ", "#63a935ff" /* Product Description Text */
				, s_VirtualItemID, s_TotalCost, "#63a935ff" /* Product Description BarColour */,"confirm_cancel" /*Button type */
				, "BUY", "#e2f4daff"/*Yes button text*/
				, "#84bb29ff" /*Yes button colour*/, "NO", "#ffffffff"/*No button text */, "#880000ff" /*No button colour */
				, "bg_sample" /* Bg type */
				, "main-game-shop", "DoVirtualItemPurchase", "", s_IAPOrGoldORGems.ToLower()};
			msgbox_Reference.CreateMessageBox(properties);
			msgbox_Reference.gameObject.SetActive(true);
			
			CustomMainGameManager manager = GameObject.Find ("CustomMainGameManager").GetComponent<CustomMainGameManager> ();
			manager.s_VirtualItemIDToPurchase = s_VirtualItemID;	
		}
		
	}
	
	/// <summary>
	/// Acts on the result string from Monetizer. A result that matches none of these branches shows
	/// nothing at all.
	/// </summary>
	public void Button_Click_Purchase_Item_Action(string s_VirtualItemID){

		string str_PurchaseResult = Monetizer.instance.DoPurchaseOfVirtualItem (s_VirtualItemID);
		
		// Both consumable and non-consumable successes hand off to the manager. The ID is stored
		// on the manager before DoMainGameShopVirtualItemPurchase is called.
		if (str_PurchaseResult == "purchase_consumable_success" || str_PurchaseResult == "purchase_non_consumable_success") {

			CustomMainGameManager manager = GameObject.Find ("CustomMainGameManager").GetComponent<CustomMainGameManager> ();

			manager.s_VirtualItemIDToPurchase = s_VirtualItemID;
			manager.DoMainGameShopVirtualItemPurchase();
		}else if(str_PurchaseResult == "not_enough_gold_to_buy"){
			
			CustomMainGameManager manager = GameObject.Find ("CustomMainGameManager").GetComponent<CustomMainGameManager> ();
			// The gold shop is opened behind the notice, and the message goes to the secondary box
			// so it can sit over the primary confirmation box.
			manager.btn_ShowShop("gold");
			
			string[] properties = new string[]{"Not Enough Gold To Buy Item!" // Title text only
				, "#57a01aff" /* Title bar colour */, "#f3f7e9ff" /* Main BG colour */, "#ffffffff" /* Title text colour */
				, "message_only" /* Overlay type */
				, "Sorry, you do not have enough GOLD to buy this item! Please buy more gold.", "#63a935ff" /* Message Text Colour*/
				, "Sorry, you do not have enough GOLD to buy this item! Please buy more gold.", "#63a935ff" /* Product Description Text */
				, "", "", "#63a935ff" /* Product Description BarColour */,"confirm_only" /*Button type */
				, "OKAY", "#e2f4daff"/*Yes button text*/
				, "#84bb29ff" /*Yes button colour*/, "NO", "#00ff00ff"/*No button text */, "#ffff00ff" /*No button colour */
				, "bg_sample" /* Bg type */
				, "4123214", "", "", ""};

			// The secondary box is used here, so the primary box that raised this purchase is not
			// overwritten.
			msgbox_ReferenceSecondary.CreateMessageBox(properties);
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			
			iTween.ShakePosition (msgbox_ReferenceSecondary.gameObject,new Vector3(-1,-1,-1),0.1f);
			
		}else if(str_PurchaseResult == "not_enough_gems_to_buy"){
			
			CustomMainGameManager manager = GameObject.Find ("CustomMainGameManager").GetComponent<CustomMainGameManager> ();
			// The gems shop is opened behind the notice, in the same way as the gold case.
			manager.btn_ShowShop("gems");
			
			string[] properties = new string[]{"Not Enough Gems To Buy Item!" // Title text only
				, "#57a01aff" /* Title bar colour */, "#f3f7e9ff" /* Main BG colour */, "#ffffffff" /* Title text colour */
				, "message_only" /* Overlay type */
				, "Sorry, you do not have enough GEMS to buy this item! Please buy more gems.", "#63a935ff" /* Message Text Colour*/
				, "Sorry, you do not have enough GEMS to buy this item! Please buy more gems.", "#63a935ff" /* Product Description Text */
				, "", "", "#63a935ff" /* Product Description BarColour */,"confirm_only" /*Button type */
				, "OKAY", "#e2f4daff"/*Yes button text*/
				, "#84bb29ff" /*Yes button colour*/, "NO", "#00ff00ff"/*No button text */, "#ffff00ff" /*No button colour */
				, "bg_sample" /* Bg type */
				, "4123214", "", "", ""};

			msgbox_ReferenceSecondary.CreateMessageBox(properties);
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			
			iTween.ShakePosition (msgbox_ReferenceSecondary.gameObject,new Vector3(-1,-1,-1),0.1f);
			
		}else if(str_PurchaseResult == "no_purchase_made"){
			
			// Cancelled or failed purchases play the error sound before showing the notice.
			CustomMainGameManager manager = GameObject.Find ("CustomMainGameManager").GetComponent<CustomMainGameManager> ();
			AudioSource audiosource = manager.gameObject.GetComponent<AudioSource> ();
			audiosource.PlayOneShot (Monetizer.instance.audioclip_Error);
			
			string[] properties = new string[]{"No Purchase Made" // Title text only
				, "#57a01aff" /* Title bar colour */, "#f3f7e9ff" /* Main BG colour */, "#ffffffff" /* Title text colour */
				, "message_only" /* Overlay type */
				, "No Purchase was made.", "#63a935ff" /* Message Text Colour*/
				, "No Purchase was made.", "#63a935ff" /* Product Description Text */
				, "", "", "#63a935ff" /* Product Description BarColour */,"confirm_only" /*Button type */
				, "OKAY", "#e2f4daff"/*Yes button text*/
				, "#84bb29ff" /*Yes button colour*/, "NO", "#00ff00ff"/*No button text */, "#ffff00ff" /*No button colour */
				, "bg_sample" /* Bg type */
				, "4123214", "", "", ""};

			msgbox_ReferenceSecondary.CreateMessageBox(properties);
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			
			iTween.ShakePosition (msgbox_ReferenceSecondary.gameObject,new Vector3(-1,-1,-1),0.1f);

		}else if(str_PurchaseResult == "already_unlocked"){
			
			// Non-consumable items that are already owned get the error sound and a notice instead
			// of a second charge.
			CustomMainGameManager manager = GameObject.Find ("CustomMainGameManager").GetComponent<CustomMainGameManager> ();
			AudioSource audiosource = manager.gameObject.GetComponent<AudioSource> ();
			audiosource.PlayOneShot (Monetizer.instance.audioclip_Error);
			
			string[] properties = new string[]{"Item Already Purchased" // Title text only
				, "#57a01aff" /* Title bar colour */, "#f3f7e9ff" /* Main BG colour */, "#ffffffff" /* Title text colour */
				, "message_only" /* Overlay type */
				, "This item has already been purchased.", "#63a935ff" /* Message Text Colour*/
				, "This item has already been purchased.", "#63a935ff" /* Product Description Text */
				, "", "", "#63a935ff" /* Product Description BarColour */,"confirm_only" /*Button type */
				, "OKAY", "#e2f4daff"/*Yes button text*/
				, "#84bb29ff" /*Yes button colour*/, "NO", "#00ff00ff"/*No button text */, "#ffff00ff" /*No button colour */
				, "bg_sample" /* Bg type */
				, "4123214", "", "", ""};

			msgbox_ReferenceSecondary.CreateMessageBox(properties);
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			
			iTween.ShakePosition (msgbox_ReferenceSecondary.gameObject,new Vector3(-1,-1,-1),0.1f);
		}
		
	}

}
