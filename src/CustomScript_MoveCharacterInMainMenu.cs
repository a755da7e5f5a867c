using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slides one character at a time between three anchors. The incoming character starts at
/// h_StartPosition or h_EndPosition and settles at h_ShowPosition, while the outgoing one leaves to
/// the opposite anchor. The shown index is saved, so the menu reopens on the same character.
/// </summary>
public class CustomScript_MoveCharacterInMainMenu : MonoBehaviour
{
	public GameObject					btn_Play;

	public CustomMessageBox				msgbox_Reference;
	public CustomMessageBox				msgbox_ReferenceSecondary;  //when we use two MessageBox's, we always name the second MessageBox as msgbox_ReferenceSecondary
	
	public AudioClip					audioclip_Error;

	public GameObject					go_CustomButtonsContainer;
	public GameObject					go_SaleObject;
	public GameObject					go_SaleBackground;
	public Text							text_CurrencyAmount;
	public Image						image_CurrencyImage;
	public Text							text_CharacterName;
	public Button						btn_UnlockButton;
	public Image						image_SaleBackground;
	public Text 						text_SaleText;

	public GameObject					h_StartPosition;
	public GameObject					h_ShowPosition;
	public GameObject					h_EndPosition;

	/// <summary>
	/// Order matters. Index i is checked against the product "character_(i+1)", and index 0 never
	/// shows the lock overlay.
	/// </summary>
	public GameObject[] 				h_Characters;

	/// <summary>
	/// Index of the character at h_ShowPosition. It changes as soon as a slide starts, not when the
	/// tween ends.
	/// </summary>
	public int							n_CurrentCharacter;
	public int							n_NextCharacter;
	int									n_TotalCharacters;
	/// <summary>
	/// These are requests for Update. Both are cleared before a tween starts, so each request
	/// slides at most once, and increment wins if both are set.
	/// </summary>
	bool								b_DoMovementDecrement;
	bool								b_DoMovementIncrement;
	
	/// <summary>
	/// Swaps the Play button for the unlock offer. The cost is always offered in gold.
	/// </summary>
	public void ShowLockedItemOverlay(string s_ProductID, int n_Cost, string s_CharacterName, string s_Sale, string s_SaleBGHexColor, string s_SaleTextHexColor, string s_SaleTextText)
	{
		btn_Play.SetActive(false);

		go_CustomButtonsContainer.SetActive(false);

		go_SaleObject.SetActive(true);
		go_SaleBackground.SetActive(true);
		text_CurrencyAmount.text = n_Cost.ToString();
		image_CurrencyImage.gameObject.SetActive(true);
		text_CharacterName.text = s_CharacterName;
		btn_UnlockButton.gameObject.SetActive(true);
		// Clearing first keeps one purchase prompt per click. Without it, every reshow would add
		// another listener and open the prompt several times.
		btn_UnlockButton.onClick.RemoveAllListeners();
		btn_UnlockButton.onClick.AddListener(() => { Button_Click_Purchase_Confirmation(s_ProductID, n_Cost.ToString(), "gold", s_CharacterName); });

		//this determines which sale tag or sale text object would be viaible for this merchandise
		if(s_Sale.ToLower() == "sale")
		{
			// Reached only when s_Sale equals "sale" in any letter case. Any other value hides
			// the tag (below), and a null s_Sale throws on ToLower.
			image_SaleBackground.gameObject.SetActive(true);

			//Use this colors as reference below:
			//#fd7200ff == orange
			//#d32400ff == red
			//#000000ff == black
			//#321000ff == brown
			//#23d1ffff == blue or cyan

			image_SaleBackground.color = hexToColor(s_SaleBGHexColor);
			// Both colour strings go through hexToColor, so each needs at least six hex digits
			// after an optional "#" or "0x". Shorter strings throw.
			text_SaleText.color = hexToColor(s_SaleTextHexColor);
			text_SaleText.text = s_SaleTextText;
		}
		else
		{
			image_SaleBackground.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Builds the confirm/cancel unlock prompt. CustomMessageBox reads the entries by position, so
	/// the order and the count of 24 must stay as they are.
	/// </summary>
	public void Button_Click_Purchase_Confirmation(string s_VirtualItemID, string s_TotalCost, string s_IAPOrGoldORGems, string s_Description)
	{
		string[] msgboxMessageData = { 	"Unlock?",							//msgboxMessageData[0]
										"#57a01aff",						//msgboxMessageData[1]
										"#f3f7e9ff",						//msgboxMessageData[2]
										"#ffffffff",						//msgboxMessageData[3]

										"message_with_image",				//msgboxMessageData[4] - This variable holds the configuration type of the Custom Message Box which is defined into the CustomMessageBox Class and dictates the behavior of msgbox.
										"Do you wish to unlock '" + s_Description + "'?",//msgboxMessageData[5] - Caption of CustomMessageBox that holds title of message.
										"#63a935ff",						//msgboxMessageData[6] - HEX Color of Label Message Caption - for fallback if mgbox_CaptionText fails to be modified.
										"Do you wish to unlock '" + s_Description + "'? ",	//msgboxMessageData[7] - Message of CustomMessageBox that holds the detailed message or the description.
										"#63a935ff",						//msgboxMessageData[8] - HEX Color of Label Message - for fallback if mgbox_MessageText fails to be modified.

										s_VirtualItemID,					//msgboxMessageData[9] - The CustomerID of the Customer in the Controller Panel, or the 'action' (0000) that will be done after click of a button.
										s_TotalCost,						//msgboxMessageData[10] - Number of Items or the amount of Currency for Ex. Coins and so forth.
										"#63a935ff",						//msgboxMessageData[11] - HEX Color of Number Indicator - for fallback if mgbox_NumberText fails to be modified.

										"confirm_cancel",					//msgboxMessageData[12] - The type of Button behavior you want. Eg. confirm, confirm_cancel, ok and so forth, this is a string so you can make a new button type just by editing this script and adding your desired behavior.
										"BUY",								//msgboxMessageData[13] - Caption of Confirmation Button
										"#e2f4daff",						//msgboxMessageData[14] - HEX Color of Confirmation Button - for fallback if mgbox_Confirmation_Caption fails to be modified.
										"#84bb29ff",						//msgboxMessageData[15] - Color of Confirmation Button's outline - for fallback if mgbox_Confirmation_Button fails to be modified.

										"NO",								//msgboxMessageData[16] - Caption of Cancel Button
										"#ffffffff",						//msgboxMessageData[17] - HEX Color of Cancel Button - for fallback if mgbox_Close_Caption fails to be modified.
										"#880000ff",						//msgboxMessageData[18] - Color of Cancel Button's outline - for fallback if mgbox_Close_Button fails to be modified.

										"bg_sample",						//msgboxMessageData[19] - Sprite File Name ONLY WITHOUT FILE EXTENSION (ex. .png or .jpeg) for the BACKGROUND or image of CustomMessageBox - best sizes 1x1 (1:1 Square), 2x1, 3x1, 4x1 (4:1 Rectangle) - for fallback if fails to be changed.
										"unlock-character-script",			//msgboxMessageData[20] - This is the name of the Script/MonoBehaviour that will be initiated after a CONFIRMATION button is selected.
										"DoVirtualItemPurchase",			//msgboxMessageData[21] - This is the Method that will be executed after the boolean value is set. This allows you to do a series of code to execute the reward.
										string.Empty,						//msgboxMessageData[22] - The file name of the gift box, you can add a defualt here but this can also be replaced by a different file name in Method.
										s_IAPOrGoldORGems.ToLower() };		//msgboxMessageData[23] - This is the currency to be used and deducted - either --iap--, --gold--, or --gems--

		//we set mgbox_Reference.CreateMessageBox(msgboxMessageData) so we can create our desired
		//Custom Message Box based on array items above
		msgbox_Reference.CreateMessageBox(msgboxMessageData);

		//we set mgbox_Reference.gameObject.SetActive(true) so we can display the message box on
		//screen.
		msgbox_Reference.gameObject.SetActive(true);

		//remember which item is to be purchased once the message box is confirmed
		CustomMainGameManager i_CustomMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
		// This is overwritten on every prompt, so only the most recently prompted item is pending.
		// GameObject.Find needs an active object with exactly this name, or GetComponent is called
		// on null and throws.
		i_CustomMainGameManager.s_VirtualItemIDToPurchase = s_VirtualItemID;
	}

	/// <summary>
	/// Restores the Play state and blanks the offer. The colours go back to black so a later sale
	/// tag never inherits the previous item's colours.
	/// </summary>
	public void HideLockedItemOverlay()
	{
		btn_Play.SetActive(true);

		go_CustomButtonsContainer.SetActive(true);

		go_SaleObject.SetActive(false);
		go_SaleBackground.SetActive(false);
		text_CurrencyAmount.text = string.Empty;
		image_CurrencyImage.gameObject.SetActive(false);
		text_CharacterName.text = string.Empty;
		btn_UnlockButton.gameObject.SetActive(false);
		image_SaleBackground.gameObject.SetActive(false);
		image_SaleBackground.color = hexToColor("#000000");
		text_SaleText.color = hexToColor("#000000");
	}

	/// <summary>
	/// Steps one character back. At index 0 nothing moves, and the saved index stays 0.
	/// </summary>
	public void MoveCharactersDecrementPosition()
	{
		// Decremented before the bounds check, which undoes it at the first character. For
		// example, with current 0, next becomes -1 and is then reset to 0.
		n_NextCharacter -= 1;

		if(n_CurrentCharacter <= 0)
		{
			n_NextCharacter = 0;

			b_DoMovementDecrement = false;

			n_CurrentCharacter = 0;
			
			// Every branch saves the target index so the selection survives a restart; Start reads
			// it back.
			DataIO.instance.SaveData("5vN7v4MD6p", n_NextCharacter.ToString(), false);
		}
		else
		{
			GameObject h_NextCharacter = h_Characters[n_NextCharacter];
			
			// Going back, the previous character enters from h_EndPosition while Update sends the
			// current one to h_StartPosition, mirroring the forward slide.
			h_NextCharacter.transform.position = h_EndPosition.transform.position;
			h_NextCharacter.SetActive(true);
			
			b_DoMovementDecrement = true;
			
			DataIO.instance.SaveData("5vN7v4MD6p", n_NextCharacter.ToString(), false);
		}

		CustomMainGameManager i_CustomMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
		// UpdateIndicators runs right after the request, before Update has started the tween.
		i_CustomMainGameManager.UpdateIndicators();
	}

	/// <summary>
	/// Steps one character forward, keeping the index within the last character.
	/// </summary>
	public void MoveCharactersIncrementPosition()
	{
		n_NextCharacter += 1;

		// For example, with 5 characters and next at 4, the increment gives 5, which is clamped
		// back to 4 and saved. The movement flag is not set, so nothing slides.
		if(n_NextCharacter >= n_TotalCharacters)
		{
			n_NextCharacter = n_TotalCharacters - 1;
			
			DataIO.instance.SaveData("5vN7v4MD6p", n_NextCharacter.ToString(), false);
		}
		else if(n_CurrentCharacter >= n_TotalCharacters)
		{
			n_NextCharacter = n_TotalCharacters;

			b_DoMovementIncrement = false;

			n_CurrentCharacter = n_TotalCharacters;
			
			DataIO.instance.SaveData("5vN7v4MD6p", n_NextCharacter.ToString(), false);
		}
		else if(n_NextCharacter <= n_TotalCharacters - 1)
		{
			GameObject h_NextCharacter = h_Characters[n_NextCharacter];
			
			// Going forward, the next character enters from h_StartPosition while Update sends the
			// current one to h_EndPosition.
			h_NextCharacter.transform.position = h_StartPosition.transform.position;
			h_NextCharacter.SetActive(true);
			
			b_DoMovementIncrement = true;
			
			DataIO.instance.SaveData("5vN7v4MD6p", n_NextCharacter.ToString(), false);
		}
		else
		{
			n_NextCharacter = n_TotalCharacters;

			DataIO.instance.SaveData("5vN7v4MD6p", n_NextCharacter.ToString(), false);
		}

		CustomMainGameManager i_CustomMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
		i_CustomMainGameManager.UpdateIndicators();
	}

	void Start()
	{
		// This must be set before Update first runs, because the bounds in both move methods
		// depend on it.
		n_TotalCharacters = h_Characters.Length;
		// LoadData writes and returns "0" for a missing key, so a first run starts at character 0.
		// A stored non-numeric value makes int.Parse throw.
		n_NextCharacter = int.Parse ( DataIO.instance.LoadData("5vN7v4MD6p",false));

		// Forces one slide on the first frame, so the saved character reaches h_ShowPosition and
		// the overlay matches it.
		b_DoMovementIncrement = true;
	}

	void Update()
	{
		// The flags are cleared first so the slide starts once, not on every frame.
		if(b_DoMovementIncrement == true)
		{
			b_DoMovementIncrement = false;
			b_DoMovementDecrement = false;

			if(n_CurrentCharacter == 0)
			{
				if(n_NextCharacter >= 0 && n_NextCharacter <= n_TotalCharacters)
				{
					// Index 0 is the starting character and always shows Play.
					if(n_NextCharacter > 0)
					{
						// Product IDs count from 1 while indices count from 0, so index 2 checks
						// "character_3".
						int n_IndexToCheck = n_NextCharacter + 1;
						string s_IDToCheck = "com.brilavel.character_" + n_IndexToCheck;
						
						// "1" means unlocked and "0" means locked. LoadData stores "0" for a key
						// it has never seen, so a character with no saved state counts as locked.
						// Any other value leaves the overlay unchanged.
						string s_CharacterUnlocked = DataIO.instance.LoadData(s_IDToCheck, false);
						
						if(s_CharacterUnlocked == "1")
						{

							HideLockedItemOverlay();
							
						}
						else if(s_CharacterUnlocked == "0")
						{
							string[] row = Monetizer.instance.GetProductData(s_IDToCheck);

							// A null row means there is no product data, and the overlay stays as
							// it was.
							if (row != null)
							{
								// The product row columns are: 6 cost (must parse as an int), 7
								// sale flag, 8 sale caption, 9 tag background colour, 10 caption
								// colour, 11 display name.
								int n_CostToUnlock =								int.Parse(row[6]);

								string s_NameOfCharacter =							(row[11]);
								string s_Sale = (row[7]);
								
								string s_SaleOutlineColor = 						(row[9]);
								string s_SaleCaptionColor =							(row[10]);
								string s_SaleCaption = 								(row[8]);

								ShowLockedItemOverlay(s_IDToCheck, n_CostToUnlock, s_NameOfCharacter, s_Sale, s_SaleOutlineColor, s_SaleCaptionColor, s_SaleCaption);
							}
						}
					}
					else
					{
						HideLockedItemOverlay();
					}

					GameObject h_CurrentCharacter = h_Characters[n_CurrentCharacter];
					GameObject h_NextCharacter = h_Characters[n_NextCharacter];
					
					// Only the outgoing tween reports completion, calling f_CompletedMove on this
					// object after 1 second.
					iTween.MoveTo(h_CurrentCharacter,
					              iTween.Hash("position", h_EndPosition.transform.position,
					            "easetype", iTween.EaseType.easeInOutSine,
					            "time", 1f,
					            "oncomplete", "f_CompletedMove",
					            "onCompleteTarget", this.gameObject
					            ));
					
					// Same duration and easing as the outgoing tween, so both characters land
					// together.
					iTween.MoveTo(h_NextCharacter,
					              iTween.Hash("position", h_ShowPosition.transform.position,
					            "easetype", iTween.EaseType.easeInOutSine,
					            "time", 1f));
					
					
					// Updated as soon as the tweens start. A new step during the slide counts from
					// the target, not from the character still moving.
					n_CurrentCharacter = n_NextCharacter;
				}
			}
			else if(n_CurrentCharacter > 0)
			{
				if(n_NextCharacter >= 0 && n_NextCharacter <= n_TotalCharacters)
				{
					if(n_NextCharacter > 0)
					{
						int n_IndexToCheck = n_NextCharacter + 1;
						string s_IDToCheck = "com.brilavel.character_" + n_IndexToCheck;
						
						string s_CharacterUnlocked = DataIO.instance.LoadData(s_IDToCheck, false);

						if(s_CharacterUnlocked == "1")
						{

							HideLockedItemOverlay();
							
						}
						else if(s_CharacterUnlocked == "0")
						{
							string[] row = Monetizer.instance.GetProductData(s_IDToCheck);

							if (row != null)
							{
								int n_CostToUnlock =								int.Parse(row[6]);
								
								string s_NameOfCharacter =							(row[11]);
								string s_Sale = (row[7]);
								
								string s_SaleOutlineColor = 						(row[9]);
								string s_SaleCaptionColor =							(row[10]);
								string s_SaleCaption = 								(row[8]);

								ShowLockedItemOverlay(s_IDToCheck, n_CostToUnlock, s_NameOfCharacter, s_Sale, s_SaleOutlineColor, s_SaleCaptionColor, s_SaleCaption);
							}
						}
					}
					else
					{
						HideLockedItemOverlay();
					}

					GameObject h_CurrentCharacter = h_Characters[n_CurrentCharacter];
					GameObject h_NextCharacter = h_Characters[n_NextCharacter];
					
					iTween.MoveTo(h_CurrentCharacter,
					              iTween.Hash("position", h_EndPosition.transform.position,
					            "easetype", iTween.EaseType.easeInOutSine,
					            "time", 1f,
					            "oncomplete", "f_CompletedMove",
					            "onCompleteTarget", this.gameObject
					            ));
					
					iTween.MoveTo(h_NextCharacter,
					              iTween.Hash("position", h_ShowPosition.transform.position,
					            "easetype", iTween.EaseType.easeInOutSine,
					            "time", 1f));
					
					
					n_CurrentCharacter = n_NextCharacter;
				}
			}
		}
		else if(b_DoMovementDecrement == true)
		{
			b_DoMovementIncrement = false;
			b_DoMovementDecrement = false;
			
			if(n_CurrentCharacter > 0)
			{

				// A value of -1 means the step went below the first character, and nothing slides.
				if(n_NextCharacter <= n_TotalCharacters && n_NextCharacter != -1)
				{

					if(n_NextCharacter > 0)
					{
						int n_IndexToCheck = n_NextCharacter + 1;
						string s_IDToCheck = "com.brilavel.character_" + n_IndexToCheck;

						string s_CharacterUnlocked = DataIO.instance.LoadData(s_IDToCheck, false);
						
						if(s_CharacterUnlocked == "1")
						{

							HideLockedItemOverlay();
							
						}
						else if(s_CharacterUnlocked == "0")
						{
							string[] row = Monetizer.instance.GetProductData(s_IDToCheck);

							if (row != null)
							{
								int n_CostToUnlock =								int.Parse(row[6]);
								
								string s_NameOfCharacter =							(row[11]);
								string s_Sale = (row[7]);
								
								string s_SaleOutlineColor = 						(row[9]);
								string s_SaleCaptionColor =							(row[10]);
								string s_SaleCaption = 								(row[8]);
								
								ShowLockedItemOverlay(s_IDToCheck, n_CostToUnlock, s_NameOfCharacter, s_Sale, s_SaleOutlineColor, s_SaleCaptionColor, s_SaleCaption);
								
							}
						}

					}
					else
					{
						HideLockedItemOverlay();
					}

					GameObject h_CurrentCharacter = h_Characters[n_CurrentCharacter];
					GameObject h_NextCharacter = h_Characters[n_NextCharacter];
					
					// The backward slide sends the current character to h_StartPosition, the
					// reverse of the forward path.
					iTween.MoveTo(h_CurrentCharacter,
					              iTween.Hash("position", h_StartPosition.transform.position,
					            "easetype", iTween.EaseType.easeInOutSine,
					            "time", 1f,
					            "oncomplete", "f_CompletedMove",
					            "onCompleteTarget", this.gameObject
					            ));
					
					iTween.MoveTo(h_NextCharacter,
					              iTween.Hash("position", h_ShowPosition.transform.position,
					            "easetype", iTween.EaseType.easeInOutSine,
					            "time", 1f));
					
					
					n_CurrentCharacter = n_NextCharacter;
				}
				
			}
		}
	}

	/// <summary>
	/// Target of "oncomplete" above. Its name must match the string passed to iTween.
	/// </summary>
	void f_CompletedMove()
	{
	
	}

	/// <summary>
	/// Parses "RRGGBB" or "RRGGBBAA", with an optional "#" or "0x". For example, "#fd7200ff" gives
	/// (253, 114, 0, 255), and "#000000" has six digits, so it gets alpha 255.
	/// </summary>
	public static Color hexToColor(string hex)
	{
		hex = hex.Replace ("0x", "");
		hex = hex.Replace ("#", "");
		byte a = 255; //assume fully visible unless specified in hex
		byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
		//Only use alpha if the string has enough characters
		if(hex.Length == 8){
			// Alpha is read only when exactly eight digits remain; seven digits keep 255.
			a = byte.Parse(hex.Substring(6,2), System.Globalization.NumberStyles.HexNumber);
		}
		return new Color32(r, g, b, a);
	}

	/// <summary>
	/// Runs the gold or gems purchase and maps each Monetizer response to a UI reaction. A response
	/// not listed here does nothing.
	/// </summary>
	public void Button_Click_Purchase_Character_Action(string s_VirtualItemID)
	{
		string s_VirtualItemIDPurchaseResponse = Monetizer.instance.DoPurchaseOfVirtualItem(s_VirtualItemID);

		// Consumable and non-consumable success are treated alike: the overlay closes.
		if(s_VirtualItemIDPurchaseResponse == "purchase_consumable_success" || s_VirtualItemIDPurchaseResponse == "purchase_non_consumable_success")
		{
			HideLockedItemOverlay();
		}
		else if(s_VirtualItemIDPurchaseResponse == "not_enough_gold_to_buy")
		{
			CustomMainGameManager i_CustomMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
			
			// The matching shop opens before the notice is shown on msgbox_ReferenceSecondary.
			i_CustomMainGameManager.btn_ShowShop("gold");
			
			string[] msgboxMessageData = { 	"Not Enough Gold To Buy Item!",		//msgboxMessageData[0]
				"#57a01aff",						//msgboxMessageData[1]
				"#f3f7e9ff",						//msgboxMessageData[2]
				"#ffffffff",						//msgboxMessageData[3]
				
				"message_only",						//msgboxMessageData[4] - This variable holds the configuration type of the Custom Message Box which is defined into the CustomMessageBox Class and dictates the behavior of msgbox.
				"Sorry, you do not have enough GOLD to buy this item! Please buy more gold.",	//msgboxMessageData[5] - Caption of CustomMessageBox that holds title of message.
				"#63a935ff",						//msgboxMessageData[6] - HEX Color of Label Message Caption - for fallback if mgbox_CaptionText fails to be modified.
				"Sorry, you do not have enough GOLD to buy this item! Please buy more gold.",						//msgboxMessageData[7] - Message of CustomMessageBox that holds the detailed message or the description.
				"#63a935ff",						//msgboxMessageData[8] - HEX Color of Label Message - for fallback if mgbox_MessageText fails to be modified.
				
				string.Empty,						//msgboxMessageData[9] - The CustomerID of the Customer in the Controller Panel, or the 'action' (0000) that will be done after click of a button.
				string.Empty,						//msgboxMessageData[10] - Number of Items or the amount of Currency for Ex. Coins and so forth.
				"#63a935ff",						//msgboxMessageData[11] - HEX Color of Number Indicator - for fallback if mgbox_NumberText fails to be modified.
				
				"confirm_only",						//msgboxMessageData[12] - The type of Button behavior you want. Eg. confirm, confirm_cancel, ok and so forth, this is a string so you can make a new button type just by editing this script and adding your desired behavior.
				"OKAY",								//msgboxMessageData[13] - Caption of Confirmation Button
				"#e2f4daff",						//msgboxMessageData[14] - HEX Color of Confirmation Button - for fallback if mgbox_Confirmation_Caption fails to be modified.
				"#84bb29ff",						//msgboxMessageData[15] - Color of Confirmation Button's outline - for fallback if mgbox_Confirmation_Button fails to be modified.
				
				"NO",								//msgboxMessageData[16] - Caption of Cancel Button
				"#00ff00ff",						//msgboxMessageData[17] - HEX Color of Cancel Button - for fallback if mgbox_Close_Caption fails to be modified.
				"#ffff00ff",						//msgboxMessageData[18] - Color of Cancel Button's outline - for fallback if mgbox_Close_Button fails to be modified.
				
				"bg_sample",						//msgboxMessageData[19] - Sprite File Name ONLY WITHOUT FILE EXTENSION (ex. .png or .jpeg) for the BACKGROUND or image of CustomMessageBox - best sizes 1x1 (1:1 Square), 2x1, 3x1, 4x1 (4:1 Rectangle) - for fallback if fails to be changed.
				"4123214",							//msgboxMessageData[20] - This is the name of the Script/MonoBehaviour that will be initiated after a CONFIRMATION button is selected.
				string.Empty,						//msgboxMessageData[21] - This is the Method that will be executed after the boolean value is set. This allows you to do a series of code to execute the reward.
				string.Empty,						//msgboxMessageData[22] - The file name of the gift box, you can add a defualt here but this can also be replaced by a different file name in Method.
				string.Empty };						//msgboxMessageData[23] - This is the currency to be used and deducted - either --iap--, --gold--, or --gems--
			
			
			//we set mgbox_Reference.CreateMessageBox(msgboxMessageData) so we can create our desired
			//Custom Message Box based on array items above
			msgbox_ReferenceSecondary.CreateMessageBox(msgboxMessageData);
			
			//we set mgbox_Reference.gameObject.SetActive(true) so we can display the message box on
			//screen.
			msgbox_ReferenceSecondary.gameObject.SetActive(true);

			// Shakes the notice by one unit on each axis for 0.1 s to draw attention to it.
			iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1, -1, -1), 0.1f);
			
		}
		else if(s_VirtualItemIDPurchaseResponse == "not_enough_gems_to_buy")
		{
			
			CustomMainGameManager i_CustomMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
			
			i_CustomMainGameManager.btn_ShowShop("gems");
			
			string[] msgboxMessageData = { 	"Not Enough Gems To Buy Item!",		//msgboxMessageData[0]
				"#57a01aff",						//msgboxMessageData[1]
				"#f3f7e9ff",						//msgboxMessageData[2]
				"#ffffffff",						//msgboxMessageData[3]
				
				"message_only",						//msgboxMessageData[4] - This variable holds the configuration type of the Custom Message Box which is defined into the CustomMessageBox Class and dictates the behavior of msgbox.
				"Sorry, you do not have enough GEMS to buy this item! Please buy more gems.",	//msgboxMessageData[5] - Caption of CustomMessageBox that holds title of message.
				"#63a935ff",						//msgboxMessageData[6] - HEX Color of Label Message Caption - for fallback if mgbox_CaptionText fails to be modified.
				"Sorry, you do not have enough GEMS to buy this item! Please buy more gems.",						//msgboxMessageData[7] - Message of CustomMessageBox that holds the detailed message or the description.
				"#63a935ff",						//msgboxMessageData[8] - HEX Color of Label Message - for fallback if mgbox_MessageText fails to be modified.
				
				string.Empty,						//msgboxMessageData[9] - The CustomerID of the Customer in the Controller Panel, or the 'action' (0000) that will be done after click of a button.
				string.Empty,						//msgboxMessageData[10] - Number of Items or the amount of Currency for Ex. Coins and so forth.
				"#63a935ff",						//msgboxMessageData[11] - HEX Color of Number Indicator - for fallback if mgbox_NumberText fails to be modified.
				
				"confirm_only",						//msgboxMessageData[12] - The type of Button behavior you want. Eg. confirm, confirm_cancel, ok and so forth, this is a string so you can make a new button type just by editing this script and adding your desired behavior.
				"OKAY",								//msgboxMessageData[13] - Caption of Confirmation Button
				"#e2f4daff",						//msgboxMessageData[14] - HEX Color of Confirmation Button - for fallback if mgbox_Confirmation_Caption fails to be modified.
				"#84bb29ff",						//msgboxMessageData[15] - Color of Confirmation Button's outline - for fallback if mgbox_Confirmation_Button fails to be modified.
				
				"NO",								//msgboxMessageData[16] - Caption of Cancel Button
				"#00ff00ff",						//msgboxMessageData[17] - HEX Color of Cancel Button - for fallback if mgbox_Close_Caption fails to be modified.
				"#ffff00ff",						//msgboxMessageData[18] - Color of Cancel Button's outline - for fallback if mgbox_Close_Button fails to be modified.
				
				"bg_sample",						//msgboxMessageData[19] - Sprite File Name ONLY WITHOUT FILE EXTENSION (ex. .png or .jpeg) for the BACKGROUND or image of CustomMessageBox - best sizes 1x1 (1:1 Square), 2x1, 3x1, 4x1 (4:1 Rectangle) - for fallback if fails to be changed.
				"4123214",							//msgboxMessageData[20] - This is the name of the Script/MonoBehaviour that will be initiated after a CONFIRMATION button is selected.
				string.Empty,						//msgboxMessageData[21] - This is the Method that will be executed after the boolean value is set. This allows you to do a series of code to execute the reward.
				string.Empty,						//msgboxMessageData[22] - The file name of the gift box, you can add a defualt here but this can also be replaced by a different file name in Method.
				string.Empty };						//msgboxMessageData[23] - This is the currency to be used and deducted - either --iap--, --gold--, or --gems--
			
			
			//we set mgbox_Reference.CreateMessageBox(msgboxMessageData) so we can create our desired
			//Custom Message Box based on array items above
			msgbox_ReferenceSecondary.CreateMessageBox(msgboxMessageData);
			
			//we set mgbox_Reference.gameObject.SetActive(true) so we can display the message box on
			//screen.
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			
			iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1, -1, -1), 0.1f);
			
		}
		else if(s_VirtualItemIDPurchaseResponse == "no_purchase_made")
		{
			// Needs an AudioSource on this same object. Otherwise GetComponent returns null and
			// PlayOneShot throws.
			AudioSource audio = this.gameObject.GetComponent<AudioSource>();
			audio.PlayOneShot(audioclip_Error);
			
			string[] msgboxMessageData = { 	"No Purchase Made",		//msgboxMessageData[0]
				"#57a01aff",						//msgboxMessageData[1]
				"#f3f7e9ff",						//msgboxMessageData[2]
				"#ffffffff",						//msgboxMessageData[3]
				
				"message_only",						//msgboxMessageData[4] - This variable holds the configuration type of the Custom Message Box which is defined into the CustomMessageBox Class and dictates the behavior of msgbox.
				"No Purchase was made.",			//msgboxMessageData[5] - Caption of CustomMessageBox that holds title of message.
				"#63a935ff",						//msgboxMessageData[6] - HEX Color of Label Message Caption - for fallback if mgbox_CaptionText fails to be modified.
				"No Purchase was made.",						//msgboxMessageData[7] - Message of CustomMessageBox that holds the detailed message or the description.
				"#63a935ff",						//msgboxMessageData[8] - HEX Color of Label Message - for fallback if mgbox_MessageText fails to be modified.
				
				string.Empty,						//msgboxMessageData[9] - The CustomerID of the Customer in the Controller Panel, or the 'action' (0000) that will be done after click of a button.
				string.Empty,						//msgboxMessageData[10] - Number of Items or the amount of Currency for Ex. Coins and so forth.
				"#63a935ff",						//msgboxMessageData[11] - HEX Color of Number Indicator - for fallback if mgbox_NumberText fails to be modified.
				
				"confirm_only",						//msgboxMessageData[12] - The type of Button behavior you want. Eg. confirm, confirm_cancel, ok and so forth, this is a string so you can make a new button type just by editing this script and adding your desired behavior.
				"OKAY",								//msgboxMessageData[13] - Caption of Confirmation Button
				"#e2f4daff",						//msgboxMessageData[14] - HEX Color of Confirmation Button - for fallback if mgbox_Confirmation_Caption fails to be modified.
				"#84bb29ff",						//msgboxMessageData[15] - Color of Confirmation Button's outline - for fallback if mgbox_Confirmation_Button fails to be modified.
				
				"NO",								//msgboxMessageData[16] - Caption of Cancel Button
				"#00ff00ff",						//msgboxMessageData[17] - HEX Color of Cancel Button - for fallback if mgbox_Close_Caption fails to be modified.
				"#ffff00ff",						//msgboxMessageData[18] - Color of Cancel Button's outline - for fallback if mgbox_Close_Button fails to be modified.
				
				"bg_sample",						//msgboxMessageData[19] - Sprite File Name ONLY WITHOUT FILE EXTENSION (ex. .png or .jpeg) for the BACKGROUND or image of CustomMessageBox - best sizes 1x1 (1:1 Square), 2x1, 3x1, 4x1 (4:1 Rectangle) - for fallback if fails to be changed.
				"4123214",							//msgboxMessageData[20] - This is the name of the Script/MonoBehaviour that will be initiated after a CONFIRMATION button is selected.
				string.Empty,						//msgboxMessageData[21] - This is the Method that will be executed after the boolean value is set. This allows you to do a series of code to execute the reward.
				string.Empty,						//msgboxMessageData[22] - The file name of the gift box, you can add a defualt here but this can also be replaced by a different file name in Method.
				string.Empty };						//msgboxMessageData[23] - This is the currency to be used and deducted - either --iap--, --gold--, or --gems--
			
			
			//we set mgbox_Reference.CreateMessageBox(msgboxMessageData) so we can create our desired
			//Custom Message Box based on array items above
			msgbox_ReferenceSecondary.CreateMessageBox(msgboxMessageData);
			
			//we set mgbox_Reference.gameObject.SetActive(true) so we can display the message box on
			//screen.
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			
			iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1, -1, -1), 0.1f);
			
		}
		else if(s_VirtualItemIDPurchaseResponse == "already_unlocked")
		{
			// A repeat purchase plays the same error sound as a failed one.
			AudioSource audio = this.gameObject.GetComponent<AudioSource>();
			audio.PlayOneShot(audioclip_Error);
			
			string[] msgboxMessageData = { 	"Item Already Purchased",		//msgboxMessageData[0]
				"#57a01aff",						//msgboxMessageData[1]
				"#f3f7e9ff",						//msgboxMessageData[2]
				"#ffffffff",						//msgboxMessageData[3]
				
				"message_only",						//msgboxMessageData[4] - This variable holds the configuration type of the Custom Message Box which is defined into the CustomMessageBox Class and dictates the behavior of msgbox.
				"This item has already been purchased.",					//msgboxMessageData[5] - Caption of CustomMessageBox that holds title of message.
				"#63a935ff",						//msgboxMessageData[6] - HEX Color of Label Message Caption - for fallback if mgbox_CaptionText fails to be modified.
				"This item has already been purchased.",						//msgboxMessageData[7] - Message of CustomMessageBox that holds the detailed message or the description.
				"#63a935ff",						//msgboxMessageData[8] - HEX Color of Label Message - for fallback if mgbox_MessageText fails to be modified.
				
				string.Empty,						//msgboxMessageData[9] - The CustomerID of the Customer in the Controller Panel, or the 'action' (0000) that will be done after click of a button.
				string.Empty,						//msgboxMessageData[10] - Number of Items or the amount of Currency for Ex. Coins and so forth.
				"#63a935ff",						//msgboxMessageData[11] - HEX Color of Number Indicator - for fallback if mgbox_NumberText fails to be modified.
				
				"confirm_only",						//msgboxMessageData[12] - The type of Button behavior you want. Eg. confirm, confirm_cancel, ok and so forth, this is a string so you can make a new button type just by editing this script and adding your desired behavior.
				"OKAY",								//msgboxMessageData[13] - Caption of Confirmation Button
				"#e2f4daff",						//msgboxMessageData[14] - HEX Color of Confirmation Button - for fallback if mgbox_Confirmation_Caption fails to be modified.
				"#84bb29ff",						//msgboxMessageData[15] - Color of Confirmation Button's outline - for fallback if mgbox_Confirmation_Button fails to be modified.
				
				"NO",								//msgboxMessageData[16] - Caption of Cancel Button
				"#00ff00ff",						//msgboxMessageData[17] - HEX Color of Cancel Button - for fallback if mgbox_Close_Caption fails to be modified.
				"#ffff00ff",						//msgboxMessageData[18] - Color of Cancel Button's outline - for fallback if mgbox_Close_Button fails to be modified.
				
				"bg_sample",						//msgboxMessageData[19] - Sprite File Name ONLY WITHOUT FILE EXTENSION (ex. .png or .jpeg) for the BACKGROUND or image of CustomMessageBox - best sizes 1x1 (1:1 Square), 2x1, 3x1, 4x1 (4:1 Rectangle) - for fallback if fails to be changed.
				"4123214",							//msgboxMessageData[20] - This is the name of the Script/MonoBehaviour that will be initiated after a CONFIRMATION button is selected.
				string.Empty,						//msgboxMessageData[21] - This is the Method that will be executed after the boolean value is set. This allows you to do a series of code to execute the reward.
				string.Empty,						//msgboxMessageData[22] - The file name of the gift box, you can add a defualt here but this can also be replaced by a different file name in Method.
				string.Empty };						//msgboxMessageData[23] - This is the currency to be used and deducted - either --iap--, --gold--, or --gems--
			
			
			//we set mgbox_Reference.CreateMessageBox(msgboxMessageData) so we can create our desired
			//Custom Message Box based on array items above
			msgbox_ReferenceSecondary.CreateMessageBox(msgboxMessageData);
			
			//we set mgbox_Reference.gameObject.SetActive(true) so we can display the message box on
			//screen.
			msgbox_ReferenceSecondary.gameObject.SetActive(true);
			
			iTween.ShakePosition(msgbox_ReferenceSecondary.gameObject, new Vector3(-1, -1, -1), 0.1f);
			
		}
	}
}
