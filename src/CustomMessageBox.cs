using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's dialog: a title, a message, an optional item image with its cost, and a confirm
/// button with an optional cancel button. The callers show it with SetActive(true).
/// </summary>
public class CustomMessageBox : MonoBehaviour
{
	public Text txt_Title;
	public Image img_TitleBar;
	public Image img_Background;
	public Text txt_Message;
	public Text txt_DetailMessage;
	public Image img_Item;
	public Text txt_Amount;
	public Image img_CurrencyIcon;
	public Button btn_Confirm;
	public Text txt_ConfirmCaption;
	public Image img_ConfirmButton;
	public Button btn_Cancel;
	public Text txt_CancelCaption;
	public Image img_CancelButton;

	string[] s_MessageData;

	/// <summary>
	/// Fills the box from the 24 entries laid out in
	/// CustomScript_MoveCharacterInMainMenu.Button_Click_Purchase_Confirmation.
	/// </summary>
	public void CreateMessageBox(params string[] s_Data)
	{
		s_MessageData = s_Data;

		txt_Title.text = s_Data[0];
		img_TitleBar.color = hexToColorOrKeep(s_Data[1], img_TitleBar.color);
		img_Background.color = hexToColorOrKeep(s_Data[2], img_Background.color);
		txt_Title.color = hexToColorOrKeep(s_Data[3], txt_Title.color);
		img_Background.sprite = Resources.Load<Sprite>(s_Data[19]);

		txt_Message.text = s_Data[5];
		txt_Message.color = hexToColorOrKeep(s_Data[6], txt_Message.color);
		txt_DetailMessage.text = s_Data[7];
		txt_DetailMessage.color = hexToColorOrKeep(s_Data[8], txt_DetailMessage.color);

		img_Item.gameObject.SetActive(s_Data[4] == "message_with_image");
		if (s_Data[4] == "message_with_image")
		{
			img_Item.sprite = Resources.Load<Sprite>(s_Data[9]);
		}

		txt_Amount.text = s_Data[10];
		txt_Amount.color = hexToColorOrKeep(s_Data[11], txt_Amount.color);
		if (s_Data[23] == "gold" || s_Data[23] == "gems" || s_Data[23] == "iap")
		{
			img_CurrencyIcon.sprite = Resources.Load<Sprite>("icon_" + s_Data[23]);
			img_CurrencyIcon.gameObject.SetActive(true);
		}
		else
		{
			img_CurrencyIcon.gameObject.SetActive(false);
		}

		txt_ConfirmCaption.text = s_Data[13];
		img_ConfirmButton.color = hexToColorOrKeep(s_Data[14], img_ConfirmButton.color);
		txt_ConfirmCaption.color = hexToColorOrKeep(s_Data[15], txt_ConfirmCaption.color);
		txt_CancelCaption.text = s_Data[16];
		img_CancelButton.color = hexToColorOrKeep(s_Data[17], img_CancelButton.color);
		txt_CancelCaption.color = hexToColorOrKeep(s_Data[18], txt_CancelCaption.color);
		btn_Cancel.gameObject.SetActive(s_Data[12] == "confirm_cancel");

		btn_Confirm.onClick.RemoveAllListeners();
		btn_Confirm.onClick.AddListener(Button_Click_Confirm);
		btn_Cancel.onClick.RemoveAllListeners();
		btn_Cancel.onClick.AddListener(Button_Click_Cancel);
	}

	void Button_Click_Confirm()
	{
		// Hidden first, so a box that the confirm opens on this same object stays shown.
		gameObject.SetActive(false);

		if (s_MessageData[20] == "shop-script")
		{
			Monetizer.instance.cs_ShopZone.Button_Click_Purchase_Item_Action(s_MessageData[9]);
		}
		else if (!string.IsNullOrEmpty(s_MessageData[21]))
		{
			GameObject.Find("CustomMainGameManager").SendMessage(s_MessageData[21]);
		}
	}

	void Button_Click_Cancel()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// A null or empty entry keeps the colour the box already has.
	/// </summary>
	static Color hexToColorOrKeep(string hex, Color color_Current)
	{
		if (string.IsNullOrEmpty(hex))
		{
			return color_Current;
		}
		return CustomScript_CustomShopZone.hexToColor(hex);
	}
}
