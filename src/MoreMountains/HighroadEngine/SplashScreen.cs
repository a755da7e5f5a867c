using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MoreMountains.HighroadEngine
{
	/// <summary>
	/// This class handles the pre-game splash screens. As they are active, it does nothing, just displays stuff.
	/// If you set its AutoSkipDelay to something higher than 1, it'll move on to the next scene automatically
	/// after that amount of seconds.
	/// When splash screens are done, this class moves on to either the tutorial level or the FirstLevel (depending on
	/// the saved version code and tutorial state).
	/// </summary>
	[AddComponentMenu("More Mountains/High Road Engine/Misc/SplashScreen")]
	public class SplashScreen : MonoBehaviour 
	{
		[Tooltip("The name of the level to load once the splash screens are done")]
		public string FirstLevel;
		[Tooltip("The delay after which this splash screen is automatically skipped - in seconds - put 0 here not to have auto skip, or skip your splash screens yourself in their timelines")]
		public float AutoSkipDelay=2f; 

		protected float _delayAfterClick = 1f;

		/// <summary>
		/// At Start we're fading in.
		/// </summary>
		/// <returns>The start.</returns>
		protected virtual IEnumerator Start()
		{
			FaderManager.Instance.Fader.alpha = 1f;
			FaderManager.Instance.FaderOn(false,1f);
			// Waits for Unity's own splash screen to end before any auto skip is timed.
			while (Application.isShowingSplashScreen)
			{
				yield return null;
			}

			// Only delays above 1 second auto skip, so 0 up to 1 leaves skipping to the timelines.
			if (AutoSkipDelay>1f)
			{
				_delayAfterClick = AutoSkipDelay;
				StartCoroutine(LoadFirstLevel ());
			}
		}

		/// <summary>
		/// Triggers the new scene load after a couple of seconds
		/// </summary>
		/// <returns>The first level.</returns>
		protected virtual IEnumerator LoadFirstLevel()
		{
			yield return new WaitForSeconds(_delayAfterClick);
			FaderManager.Instance.FaderOn(true,1f);
			// Waits out the 1 second fade before loading.
			yield return new WaitForSeconds(1f);

			//We Open Tutorial - get first launch values.
			string s_TutorialMode = DataIO.instance.LoadData("hFirseL", false);
			
			//Use Version Code instead - if the version doesn't match the one in the game, clear everything/recreate it.
			string s_VersionCode = DataIO.instance.LoadData("dsVEah8fei", false);
			// Needs an active object with this exact name, or GetComponent is called on null.
			CustomMainGameManager _CustomMainGameManager = GameObject.Find("CustomMainGameManager").GetComponent<CustomMainGameManager>();
			// A version mismatch resets the prefs and always opens the tutorial, whatever the
			// tutorial flag says.
			if(s_VersionCode != _CustomMainGameManager.s_VersionCode){
				_CustomMainGameManager.RecreateNewPlayerPrefs();
				// Saved as the first launch saves it, so the next start is an ordinary one.
				DataIO.instance.SaveData("n56W3KmjWi", "1", false);
				
				//Opening File for first time - to be shown the tutorial.
				LoadingSceneManager.LoadScene("level_tutorial");
			}else{
				//s_TutorialMode = 0 means just got the version codes correctly saved, so no tutorial has been done. Such as the first time sequence.
				if(s_TutorialMode == "0"){
					//Opening File for first time - to be shown the tutorial.
					LoadingSceneManager.LoadScene("level_tutorial");
				}else if(int.Parse(s_TutorialMode) > 0){	
					//Opening another time - tutorial skipped, and adventure mode selected
					LoadingSceneManager.LoadScene(FirstLevel);
				}
			}
		}
	}
}
