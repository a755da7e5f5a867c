/*
 * Stores and loads string values in PlayerPrefs through a static instance set in Awake, and sends
 * custom events and purchase transactions to Unity Analytics. LoadData saves "0" under any missing
 * key before returning it, so the first read creates the key.
 */
using UnityEngine;

public class DataIO : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so it stays null until this component has awoken.
	/// </summary>
	public static DataIO instance;
	public bool b_OnlineCloudSaving;

	//You may insert more custom events here and in other scripts, feel free to customize code if you can
	public void AnalyticsUpdate(string s_CustomEventName, string s_DataName, string s_DataValue)
	{
		UnityEngine.Analytics.Analytics.CustomEvent(s_CustomEventName, new System.Collections.Generic.Dictionary<string, object> {
			
			{s_DataName, s_DataValue}
			
		});
		
	}

	//This function is used to track purchases
	public void AnalyticsUpdate(string s_ProductID, string s_PriceInUSD)
	{
		// decimal.Parse throws on a price that is not a number.
		UnityEngine.Analytics.Analytics.Transaction(s_ProductID, decimal.Parse(s_PriceInUSD), "USD");
	}
	
	public int SaveData(string s_VariableNameToSaveDataTo, string s_DataToSave, bool b_SaveToCloud = false)
	{
		int n_ResultSave = 0;
		
		if (b_SaveToCloud == true)
		{
		} 
		else if (b_SaveToCloud == false)
		{
			PlayerPrefs.SetString(s_VariableNameToSaveDataTo, s_DataToSave);
			PlayerPrefs.Save();
		}
		
		return n_ResultSave;
	}
	
	public string LoadData(string s_VariableNameToLoadDataFrom, bool b_LoadFromCloud = false)
	{
		string s_Data = null;
		
		if (PlayerPrefs.HasKey (s_VariableNameToLoadDataFrom) == true)
		{
			if (b_LoadFromCloud == true)
			{
			} 
			else if (b_LoadFromCloud == false)
			{
				s_Data = PlayerPrefs.GetString(s_VariableNameToLoadDataFrom);
			}
		}
		else if (PlayerPrefs.HasKey (s_VariableNameToLoadDataFrom) == false)
		{
			// A missing key reads as "0", which lets callers run int.Parse on the result.
			SaveData (s_VariableNameToLoadDataFrom, "0", b_LoadFromCloud);
			s_Data = "0";
		}
		
		return s_Data;
	}
	
	void Awake()
	{
		instance = this;
		
		if(b_OnlineCloudSaving == true)
		{
		}
	}
	
}
