/*
 * Restores per-character texture choices from saved data, counts down saved timers, and opens or
 * hides the shop panel. DoVirtualItemCheckOnStart reads string entries keyed by character number
 * and swaps textures on scene objects found by name. The unlock timer is stored as a string and
 * lowered along two paths: UpdateLevelBuildDialogCounterTimerWhenOutsideLevelSelect takes 1 off
 * per call, and UpdateBuildDialogs takes off the seconds the app was closed. A static flag limits
 * the second path to the first call after each app start. The shop buttons pass a product ID list
 * and a shop name to the attached shop component.
 */
using UnityEngine;

public partial class CustomMainGameManager : MonoBehaviour
{
	//Checks character owned virtual items (color change or colored rim) on start for a level
	//----------------------------------------------------------------------------------------------
	public void DoVirtualItemCheckOnStart()
	{
		// Character slots are numbered from 1, so k builds the keys and object names for
		// characters 1..n_TotalCharactersInGame.
		for(int k = 1; k <= n_TotalCharactersInGame; k++)
		{
			// Entries 1 and 2 each name a texture under the Materials resources folder. An empty,
			// null or "0" value means no texture is applied.
			string s_CharacterColorChangeOwned = DataIO.instance.LoadData("6xS07VzQuo_" + k +"_1", false);
			string s_CharacterRimChangeOwned = DataIO.instance.LoadData("6xS07VzQuo_" + k +"_2", false);
			string s_WetCharacterActive = DataIO.instance.LoadData("6xS07VzQuo_" + k +"_3", false);
			string s_ImpulseDropClothesActive = DataIO.instance.LoadData("6xS07VzQuo_" + k +"_4", false);
			string s_ImpulseTearClothesActive = DataIO.instance.LoadData("6xS07VzQuo_" + k +"_5", false);

			if(s_CharacterColorChangeOwned != string.Empty && s_CharacterColorChangeOwned != null && s_CharacterColorChangeOwned != "0")
			{
				// A missing scene object is skipped, so a level without this character object
				// still loads. The as cast gives null when the loaded resource is not a Texture.
				if(GameObject.Find("character_color_change_" + k)!= null)
				{
					GameObject.Find("character_color_change_" + k).GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Materials/" + s_CharacterColorChangeOwned) as Texture;
				}
			}

			// The same texture goes onto up to four rim objects, A through D. Each is checked
			// separately, so any subset of them may exist in the scene.
			if(s_CharacterRimChangeOwned != string.Empty && s_CharacterRimChangeOwned != null && s_CharacterRimChangeOwned != "0")
			{
				if(GameObject.Find("character_rim_change_A_" + k)!= null)
				{
					GameObject.Find("character_rim_change_A_" + k).GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Materials/" + s_CharacterRimChangeOwned) as Texture;
				}

				if(GameObject.Find("character_rim_change_B_" + k)!= null)
				{
					GameObject.Find("character_rim_change_B_" + k).GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Materials/" + s_CharacterRimChangeOwned) as Texture;
				}

				if(GameObject.Find("character_rim_change_C_" + k)!= null)
				{
					GameObject.Find("character_rim_change_C_" + k).GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Materials/" + s_CharacterRimChangeOwned) as Texture;
				}

				if(GameObject.Find("character_rim_change_D_" + k)!= null)
				{
					GameObject.Find("character_rim_change_D_" + k).GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Materials/" + s_CharacterRimChangeOwned) as Texture;
				}
			}
		}
	}

	//--------------------------------------------------------------------
	public void UpdateLevelBuildDialogCounterTimerWhenOutsideLevelSelect()
	{
		// Counting happens only while the level select object is inactive. Each call subtracts
		// exactly 1, and the stored value must already parse as a float, or float.Parse throws.
		if(go_GameAndLevelSelect.activeSelf == false)
		{
			string s_UnlockActivatableBuild = DataIO.instance.LoadData("c2IE7YfRTc_1_ot_timer", false);
			float n_Unlock = float.Parse(s_UnlockActivatableBuild);

			n_Unlock -= 1;

			// The result is not clamped, so a stored 0.5 becomes -0.5 and is saved that way.
			DataIO.instance.SaveData("c2IE7YfRTc_1_ot_timer", n_Unlock.ToString(), false);
		}
	}

	// Set once the closed time has come off the timers in this run of the app.
	static bool b_ClosedTimeSubtracted;

	[RuntimeInitializeOnLoadMethod]
	static void ResetOnAppStart()
	{
		b_ClosedTimeSubtracted = false;
	}

	//Updates build dialogs and buttons
	//-------------------------------------------------------------------
	public void UpdateBuildDialogs() 
	{
		// Seconds the app was closed are subtracted once per app open from the unlock timer and
		// from every listed build timer; later scene loads leave the timers as they are.
		if(b_ClosedTimeSubtracted == true)
		{
			return;
		}
		// The flag is set before any work runs, so a later call in the same app run returns at
		// once even if this call throws partway through.
		b_ClosedTimeSubtracted = true;
		float n_SecondsInGameClosed = Monetizer.instance.TimeInSecondsSinceLastTimeAppWasOpened();

		//Update forced unlock dialog
		//-------------------------------------------------------------------
		string s_UnlockActivatableBuild = DataIO.instance.LoadData("c2IE7YfRTc_1_ot_timer", false);
		float n_Unlock = float.Parse(s_UnlockActivatableBuild);

		// Unlike the build timers below, this value may go negative: 30 with 50 closed seconds
		// saves -20.
		n_Unlock -= n_SecondsInGameClosed; 
		DataIO.instance.SaveData("c2IE7YfRTc_1_ot_timer", n_Unlock.ToString(), false);

		// The stored count sets how many listed slots are walked, with slot numbers starting at 1.
		int n_Total = int.Parse(DataIO.instance.LoadData("By7h6LjVUL", false));

		//---------------------------------------------------------------------------------------------------------------------------
		//Update each 'locked' items build timer/counter
		for(int k = 1; k <= n_Total; k++)
		{
			// Each slot holds a prefab ID, and that ID prefixes the key of its own timer, so the
			// timer lookup depends on this read.
			string s_LockedBuildPrefabID = DataIO.instance.LoadData("6xS07VzQuo_" + k + "_pid", false); 
			string s_ListedBuildTimer = DataIO.instance.LoadData(s_LockedBuildPrefabID + "_timer", false);
			string s_ListedBuildOpenTime = DataIO.instance.LoadData("6xS07VzQuo_" + k + "_ot", false);

			// Slots with no saved timer are left untouched.
			if(s_ListedBuildTimer != string.Empty && s_ListedBuildTimer != null)
			{
				float n_OpenTime = float.Parse(s_ListedBuildOpenTime);

				float n_Available = float.Parse(s_ListedBuildTimer) - n_SecondsInGameClosed;

				// Timers are clamped at zero: 120 with 50 closed seconds saves 70, while 120 with
				// 200 closed seconds saves "0".
				if(n_Available <= 0)
				{
					DataIO.instance.SaveData(s_LockedBuildPrefabID + "_timer", "0", false);
				}
				else if(n_Available > 0)
				{
					DataIO.instance.SaveData(s_LockedBuildPrefabID + "_timer", n_Available.ToString(), false);
				}
				//---------------------------------------------------------------------------------------------------------
			}
		}
	}

	//Shows Main Game Shop -- creates buttons for the selected shop from the attached MainGameShop script
	//------------------------------------------------------------------------------------------------------------
	public void btn_ShowShop(string s_ShopSelection)
	{
		// An AudioSource must be on the same GameObject. The click plays for every selection, even
		// one that matches no shop.
		AudioSource myAudio = gameObject.GetComponent<AudioSource>();
		myAudio.PlayOneShot(audioclip_ClickSound);

		// Lower-casing the selection lets "Gold" and "GOLD" match as well. A name that matches no
		// branch opens nothing.
		if(s_ShopSelection.ToLower() == "gold")
		{
			if(mgs_MainGameShop != null)
			{
				string[] s_InAppProductID = { "com.brilavel.gold_1", "com.brilavel.gold_2", "com.brilavel.gold_3", "com.brilavel.gold_4", "com.brilavel.gold_5", "com.brilavel.gold_6"};
				mgs_MainGameShop.CreateMainGameShop(s_InAppProductID, "gold");
			}
		}
		else if(s_ShopSelection.ToLower() == "gems")
		{
			if(mgs_MainGameShop != null)
			{
				// In the ad-only build the gems shop is still created, but with an empty ID list.
				if(b_AdOnlyVersion == false)
				{
					string[] s_InAppProductID = { "com.brilavel.gems_1", "com.brilavel.gems_2", "com.brilavel.gems_3", "com.brilavel.gems_4", "com.brilavel.gems_5", "com.brilavel.gems_6"};
					mgs_MainGameShop.CreateMainGameShop(s_InAppProductID, "gems");
				}
				else if(b_AdOnlyVersion == true)
				{
					string[] s_InAppProductID = {};
					mgs_MainGameShop.CreateMainGameShop(s_InAppProductID, "gems");
				}
			}
		}

		else if(s_ShopSelection.ToLower() == "lives")
		{
			if(mgs_MainGameShop != null)
			{
				string[] s_InAppProductID = { "com.brilavel.lives_1", "com.brilavel.lives_2", "com.brilavel.lives_3", "com.brilavel.lives_4", "com.brilavel.lives_5", "com.brilavel.lives_6"};
				mgs_MainGameShop.CreateMainGameShop(s_InAppProductID, "lives");
			}
		}

		else if(s_ShopSelection.ToLower() == "items")
		{
			if(mgs_MainGameShop != null)
			{
				// The items shop always receives an empty ID list, whatever the build.
				string[] s_InAppProductID = { } ;
				mgs_MainGameShop.CreateMainGameShop(s_InAppProductID, "items");
			}
		}

		//Free gift shop items
		else if(s_ShopSelection.ToLower() == "gifts")
		{
			if(mgs_MainGameShop != null)
			{
				// The gifts list holds two IDs, not the six that the gold, lives and non-ad-only
				// gems shops pass.
				string[] s_InAppProductID = { "com.brilavel.free_gold_1", "com.brilavel.free_lives_1" };
				mgs_MainGameShop.CreateMainGameShop(s_InAppProductID, "gifts");
			}
		}
	}// end ShowShop

	//-------------------------------------------------------
	public void btn_HideShop()
	{
		AudioSource myAudio = gameObject.GetComponent<AudioSource>();
		myAudio.PlayOneShot(audioclip_CloseWindow);
		// Hiding only deactivates the shop's GameObject. The close sound plays even when no shop
		// component is set.
		if(mgs_MainGameShop != null)
		{
			mgs_MainGameShop.gameObject.SetActive(false);
		}
	}
}
