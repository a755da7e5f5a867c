/*
 * Keeps the player's gold, gems, lives, rank and rank orbs as integer strings in DataIO, reading,
 * changing and writing each one back on every call. Purchases look up a string-array product
 * record in s_Products, which must be filled before any purchase or StartUnityIAP. Gold and gem
 * items are charged here, while store items go through AppStore, and success is announced by a
 * static event. Awake records when the app opened so the elapsed-time methods can compare against
 * the previous run. Ads and sharing are passed on to AdNetwork and ShareSheet, and a finished
 * rewarded video raises a second static event.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The player's balances, the product catalog, purchases, ads and sharing, reached through
/// Monetizer.instance.
/// </summary>
public class Monetizer : MonoBehaviour
{
	/// <summary>
	/// Awake sets this every time, so the Monetizer that woke last is the one reached.
	/// </summary>
	public static Monetizer instance;

	public delegate void FinishedRewardedVideo(int amount, string name);
	public static event FinishedRewardedVideo event_onRewardedAdVideoCompleted;

	public delegate void ProductPurchasedSuccessfully(string s_ProductID);
	public static event ProductPurchasedSuccessfully event_onProductPurchasedSuccessfully;

	public CustomMessageBox msgbox_Reference;
	public CustomScript_CustomShopZone cs_ShopZone;

	// Filled by CustomMainGameManager.SetupAllStoreAndShopItems.
	public Dictionary<string, string[]> s_Products = new Dictionary<string, string[]>();

	public AudioClip audioclip_Error;
	public AudioClip audioclip_AddGold;
	public AudioClip audioclip_AddGems;
	public AudioClip audioclip_AddLives;
	public AudioClip audioclip_RewardedVideo;
	public AudioClip audioclip_ClickSound;
	public AudioClip audioclip_BuildCompleted;
	public bool b_RewardedVideoAudio;

	public string s_SocialShare_AppTitle;
	public string s_SocialShare_LinkToShare;
	public string s_SocialShare_Message;

	// The opening time saved by the previous run, read once per run; "0" when none was saved.
	static string s_PreviousTimeAppWasOpened;

	/// <summary>
	/// Runs before the first scene loads. Clearing the statics here makes each play session read
	/// the saved opening time again and drop subscribers left over from an earlier session, which
	/// matters when statics survive between sessions.
	/// </summary>
	[RuntimeInitializeOnLoadMethod]
	static void ResetOnAppStart()
	{
		s_PreviousTimeAppWasOpened = null;
		event_onRewardedAdVideoCompleted = null;
		event_onProductPurchasedSuccessfully = null;
	}

	void Awake()
	{
		instance = this;

		// Only the first Awake of a run reads and overwrites the saved time, so a later Awake
		// after a scene reload keeps the previous run's value.
		if (s_PreviousTimeAppWasOpened == null)
		{
			s_PreviousTimeAppWasOpened = DataIO.instance.LoadData("s_LastTimeAppWasOpened", false);
			// The time is loaded before the new one is saved; swapping the two lines would make
			// the elapsed time always near zero. ToBinary keeps the DateTime kind, so FromBinary
			// restores it.
			DataIO.instance.SaveData("s_LastTimeAppWasOpened", System.DateTime.Now.ToBinary().ToString(), false);
		}
	}

	int LoadAmount(string s_Key)
	{
		// int.Parse throws if the stored value is not an integer, so every balance key needs a
		// numeric value before its first use.
		return int.Parse(DataIO.instance.LoadData(s_Key, false));
	}

	void SaveAmount(string s_Key, int n_Amount)
	{
		DataIO.instance.SaveData(s_Key, n_Amount.ToString(), false);
	}

	void AddToAmount(string s_Key, int n_Amount)
	{
		// This is a read-modify-write with no lower bound: with 500 gold, RemoveGold(120) saves
		// 380.
		SaveAmount(s_Key, LoadAmount(s_Key) + n_Amount);
	}

	public void AddGold(int n_Amount)
	{
		AddToAmount("y9x6Dz76y7", n_Amount);
	}

	public void RemoveGold(int n_Amount)
	{
		AddToAmount("y9x6Dz76y7", -n_Amount);
	}

	public void ForceGoldAmount(int n_Amount)
	{
		SaveAmount("y9x6Dz76y7", n_Amount);
	}

	public void AddGems(int n_Amount)
	{
		AddToAmount("M9uT1sqdY9", n_Amount);
	}

	public void RemoveGems(int n_Amount)
	{
		AddToAmount("M9uT1sqdY9", -n_Amount);
	}

	public void ForceGemsAmount(int n_Amount)
	{
		SaveAmount("M9uT1sqdY9", n_Amount);
	}

	public int GetTotalGems()
	{
		return LoadAmount("M9uT1sqdY9");
	}

	public void AddLives(int n_Amount)
	{
		AddToAmount("xT7Ln1VYAt", n_Amount);
	}

	public void RemoveLives(int n_Amount)
	{
		AddToAmount("xT7Ln1VYAt", -n_Amount);
	}

	public void ForceLivesAmount(int n_Amount)
	{
		SaveAmount("xT7Ln1VYAt", n_Amount);
	}

	public int GetTotalLives()
	{
		return LoadAmount("xT7Ln1VYAt");
	}

	public void AddPlayerRank(int n_Amount)
	{
		AddToAmount("E1a69L7Qoq", n_Amount);
		// The rank is reloaded after saving so that a RankSystem on screen shows the new value.
		ReloadRank();
	}

	public void ForcePlayerRankAmount(int n_Amount)
	{
		SaveAmount("E1a69L7Qoq", n_Amount);
		ReloadRank();
	}

	// The RankSystem on screen, if any, reloads the saved rank.
	void ReloadRank()
	{
		if (RankSystem.instance != null)
		{
			RankSystem.instance.LoadSavedRank();
		}
	}

	public int GetPlayerRank()
	{
		return LoadAmount("E1a69L7Qoq");
	}

	public void ForceRankOrbAmount(int n_Amount)
	{
		SaveAmount("Tr955ovxQx", n_Amount);
		if (RankSystem.instance != null)
		{
			RankSystem.instance.LoadSettingsAndOrbs();
		}
	}

	public void AddRankOrbs(int n_Amount)
	{
		// Without a RankSystem in the scene (a race), the orbs are only saved; the main menu's
		// RankSystem reads them and checks for a new rank when it starts.
		if (RankSystem.instance != null)
		{
			RankSystem.instance.AddRankOrbs(n_Amount);
		}
		else
		{
			AddToAmount("Tr955ovxQx", n_Amount);
		}
	}

	public void AddGoldShowMessage(int n_Amount)
	{
		AddGold(n_Amount);
		PlayAddedSound(audioclip_AddGold);
		ShowMessage("Gold Added!", n_Amount.ToString("#,##0") + " Gold was added to your account!");
	}

	public void AddGemsShowMessage(int n_Amount)
	{
		AddGems(n_Amount);
		PlayAddedSound(audioclip_AddGems);
		ShowMessage("Gems Added!", n_Amount.ToString("#,##0") + " Gems were added to your account!");
	}

	public void AddLivesShowMessage(int n_Amount)
	{
		AddLives(n_Amount);
		PlayAddedSound(audioclip_AddLives);
		ShowMessage("Lives Added!", n_Amount.ToString("#,##0") + " Lives were added to your account!");
	}

	void PlayAddedSound(AudioClip audioclip_Added)
	{
		AudioSource audio_Monetizer = gameObject.GetComponent<AudioSource>();
		// The flag is one-shot: while it is set, the next added-balance sound becomes the
		// rewarded-video clip and the flag is cleared, so later additions play their own clip.
		if (b_RewardedVideoAudio == true)
		{
			b_RewardedVideoAudio = false;
			audio_Monetizer.PlayOneShot(audioclip_RewardedVideo);
		}
		else
		{
			audio_Monetizer.PlayOneShot(audioclip_Added);
		}
	}

	void ShowMessage(string s_Title, string s_Message)
	{
		// The array is positional and read by CustomMessageBox.CreateMessageBox; the title and
		// message are the only entries that change between calls.
		msgbox_Reference.CreateMessageBox(new string[] { s_Title, "#57a01aff", "#f3f7e9ff", "#ffffffff",
			"message_only",
			s_Message, "#63a935ff", s_Message, "#63a935ff",
			string.Empty, string.Empty, "#63a935ff",
			"confirm_only", "OKAY", "#e2f4daff", "#84bb29ff", "NO", "#00ff00ff", "#ffff00ff", "bg_sample", "4123214", string.Empty, string.Empty, string.Empty });
		msgbox_Reference.gameObject.SetActive(true);
	}

	public string[] GetProductData(string s_ProductID)
	{
		string[] s_Product;
		// TryGetValue leaves s_Product null for an unknown id, so callers get null instead of an
		// exception.
		s_Products.TryGetValue(s_ProductID, out s_Product);
		return s_Product;
	}

	public int GetTimeRequiredForUpgrade(string s_ProductID)
	{
		// Field 13 holds the upgrade time; for an unknown id GetProductData returns null and this
		// line throws.
		return int.Parse(GetProductData(s_ProductID)[13]);
	}

	/// <summary>
	/// Buys a product paid in gold or gems and returns the result string its callers test.
	/// </summary>
	public string DoPurchaseOfVirtualItem(string s_ProductID)
	{
		string[] s_Product = GetProductData(s_ProductID);
		// Field 5 names the currency, so real-money items and unknown ids return here with nothing
		// changed.
		if (s_Product == null || (s_Product[5] != "gold" && s_Product[5] != "gems"))
		{
			return "no_purchase_made";
		}

		bool b_NonConsumable = s_Product[3] == "nonconsumable";
		// A non-consumable is owned once its product id key is saved as "1". Checking this before
		// charging stops it being paid for twice.
		if (b_NonConsumable && DataIO.instance.LoadData(s_ProductID, false) == "1")
		{
			return "already_unlocked";
		}

		// The price the shop shows: the record's cost unless remote settings override it.
		string s_BalanceKey = s_Product[5] == "gold" ? "y9x6Dz76y7" : "M9uT1sqdY9";
		// For example, a gems item whose field 6 is "50" and which has no "<id>.gemsprice" remote
		// setting costs 50. With 40 gems the method returns "not_enough_gems_to_buy" and nothing
		// changes.
		int n_Cost = RemoteSettings.GetInt(s_ProductID + "." + s_Product[5] + "price", int.Parse(s_Product[6]));
		if (LoadAmount(s_BalanceKey) < n_Cost)
		{
			return s_Product[5] == "gold" ? "not_enough_gold_to_buy" : "not_enough_gems_to_buy";
		}

		// Consumables never get an ownership flag, so they can be bought again.
		AddToAmount(s_BalanceKey, -n_Cost);
		if (b_NonConsumable)
		{
			DataIO.instance.SaveData(s_ProductID, "1", false);
			return "purchase_non_consumable_success";
		}
		return "purchase_consumable_success";
	}

	public void StartUnityIAP()
	{
		// This passes field 0 of every record whose field 4 is "iap", so the store starts with no
		// products if s_Products is still empty.
		AppStore.Initialize(s_Products.Values.Where(s_Product => s_Product[4] == "iap").Select(s_Product => s_Product[0]).ToList());
	}

	public void BuyProductID(string s_ProductID)
	{
		AppStore.Purchase(s_ProductID, ProductPurchased, ProductPurchaseFailed);
	}

	void ProductPurchased(string s_ProductID)
	{
		if (event_onProductPurchasedSuccessfully != null)
		{
			event_onProductPurchasedSuccessfully(s_ProductID);
		}
		// Subscribers are told first; then field 6, the same field that holds virtual prices, is
		// sent to analytics with the id.
		DataIO.instance.AnalyticsUpdate(s_ProductID, GetProductData(s_ProductID)[6]);
	}

	void ProductPurchaseFailed(string s_ProductID, string s_Reason)
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(audioclip_Error);
		// Every failure plays the error sound and shows the same message, whatever the reason.
		ShowMessage("No Purchase Made", "No Purchase was made.");
	}

	public float TimeInSecondsSinceLastTimeAppWasOpened()
	{
		// "0" marks a first run and gives zero elapsed time. Any other value must be a ToBinary
		// number, or long.Parse throws.
		if (s_PreviousTimeAppWasOpened == "0")
		{
			return 0f;
		}
		return (float)(System.DateTime.Now - System.DateTime.FromBinary(long.Parse(s_PreviousTimeAppWasOpened))).TotalSeconds;
	}

	public int TimeInHoursSinceLastTimeAppWasOpened()
	{
		// Both conversions floor the result: 90000 seconds gives 25 hours here and 1 day below.
		return Mathf.FloorToInt(TimeInSecondsSinceLastTimeAppWasOpened() / 3600f);
	}

	public int TimeInDaysSinceLastTimeAppWasOpened()
	{
		return Mathf.FloorToInt(TimeInSecondsSinceLastTimeAppWasOpened() / 86400f);
	}

	public void ShowRewardedVideo()
	{
		AdNetwork.ShowRewardedVideo(b_Finished =>
		{
			// Only a finished video raises the event, always with amount 1 and name
			// "rewarded_video"; a skipped or failed video rewards nothing.
			if (b_Finished == true && event_onRewardedAdVideoCompleted != null)
			{
				event_onRewardedAdVideoCompleted(1, "rewarded_video");
			}
		});
	}

	public void ShowInterstitial()
	{
		AdNetwork.ShowInterstitial();
	}

	public void HideBannerAd()
	{
		AdNetwork.HideBanner();
	}

	public void ShareLink()
	{
		ShareSheet.Share(s_SocialShare_AppTitle, s_SocialShare_LinkToShare, s_SocialShare_Message);
	}
}
