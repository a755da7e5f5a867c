using UnityEngine;
using UnityEngine.UI;

public class RankSystem : MonoBehaviour {

	public delegate void RankIncreased(int n_Rank);

	public static event RankIncreased event_onRankIncrease;

	public static RankSystem instance;

	[SerializeField]
	public int n_MaximumRank;
	[SerializeField]
	public int n_RankOrbsPerRank;
	[SerializeField]
	public int n_CurrentUserOrbs;
	[SerializeField]
	public int n_CurrentUserRank;
	[SerializeField]
	public string s_RankTitle;
	[SerializeField]
	public Text txt_RankTitle;
	[SerializeField]
	public EnergyBar eb_MainBar;
	[SerializeField]
	public bool b_MaxRankReached;
	[SerializeField]
	public Image img_Flag;
	[SerializeField]
	public GameObject particle_MaxRankParticles;

	[Header("Audio Clips")]
	[SerializeField]
	public AudioClip audioclip_RankIncrease;
	[SerializeField]
	public AudioClip audioclip_RankOrbAddition;
	[SerializeField]
	public AudioClip audioclip_MaxRankReached;

	[SerializeField]
	public CustomMessageBox msgbox_Reference;

	/// <summary>
	/// Order matters: LoadSettingsAndOrbs sets the defaults and orbs per rank before DoRankOrbCheck
	/// divides by it, and LoadSavedRank then reloads the saved rank.
	/// </summary>
	void Start () {
		instance = this;
		LoadSettingsAndOrbs();

		DoRankOrbCheck();

		LoadSavedRank();
	}

	void Update () {
		//Make sure we're not currently at the MAX RANK
		if(b_MaxRankReached){
			//Do not update the progress bar...
		}else{
			//Update energy bar
			float _minBarValue = n_CurrentUserRank*n_RankOrbsPerRank;
			float _preOrbPercentageValue = n_CurrentUserOrbs - _minBarValue;
			float _zeroToOnePercentageValue = _preOrbPercentageValue / n_RankOrbsPerRank;
			//Update the Energy Bar for Rank Display
			eb_MainBar.SetValueF(_zeroToOnePercentageValue);
			//Update Text
			if(n_CurrentUserRank >= n_MaximumRank){
				//MAX RANK!
				s_RankTitle = "**MAX RANK**";

				//Update Text
				txt_RankTitle.text = s_RankTitle;

				//Turn on Max Rank Particles
				particle_MaxRankParticles.SetActive(true);
			}else{
				//Reset the Title for Non-Max Rank
				if(s_RankTitle == "**MAX RANK**"){
					s_RankTitle = "RANK";
				}

				//Update Text
				txt_RankTitle.text = s_RankTitle + " " + n_CurrentUserRank;
			}
		}
	}

	public void LoadSettingsAndOrbs(){
		//Set Default Maximum total Rank amount
		if(n_MaximumRank == 0){
			// Zero in the inspector means unset, so 90 is used. The flag code below needs at least
			// 90.
			n_MaximumRank = 90;
		}
		
		//Set Default amount of RankOrbs per Rank
		if(n_RankOrbsPerRank == 0){
			n_RankOrbsPerRank = 10;
		}

		//Set Rank Title Header
		if(s_RankTitle == string.Empty || s_RankTitle == null){
			s_RankTitle = "RANK";
		}

		//Use Remote Settings to Set Rank Variable Values
		n_RankOrbsPerRank = RemoteSettings.GetInt("n_RankOrbsPerRank", n_RankOrbsPerRank);
		
		//Get the player's current amount of RankOrbs
		n_CurrentUserOrbs = (int.Parse(DataIO.instance.LoadData("Tr955ovxQx", false)));
	}

	public void LoadSavedRank(){
		//Get the player's current Player Rank
		n_CurrentUserRank = (int.Parse(DataIO.instance.LoadData("E1a69L7Qoq", false)));
		if(n_CurrentUserRank == 0){
			n_CurrentUserRank = 0;
		}

		//Check to see if the ACTUAL player's rank is already greater than the maximum rank, if so, set it to the max rank.
		if(n_CurrentUserRank >= n_MaximumRank){
			b_MaxRankReached = true;

			s_RankTitle = "** MAX RANK **";
			
			//Update Text
			txt_RankTitle.text = s_RankTitle;

			//Turn on Max Rank Particles
			particle_MaxRankParticles.SetActive(true);
		}else{
			b_MaxRankReached = false;
			s_RankTitle = string.Empty;

			//Set Rank Title Header
			if(s_RankTitle == string.Empty || s_RankTitle == null){
				s_RankTitle = "RANK";
			}
			
			//Update Text
			txt_RankTitle.text = s_RankTitle;

			//Turn off Max Rank Particles
			particle_MaxRankParticles.SetActive(false);
		}
	}

	public void DoRankOrbCheck(){
		//1. Decipher the current user's rank based on orbs.
		int _TempUserRank = n_CurrentUserOrbs / n_RankOrbsPerRank;

		//2. Check to see if the user has a bigger rank amount saved in the data manager
		//If so, that means it's in a legitimate part of the game that force increase of the user's rank (such as unlocking this rank on launch because the user hs upgraded the game.)
		n_CurrentUserRank = (int.Parse(DataIO.instance.LoadData("E1a69L7Qoq", false)));
		// A saved rank above the orb-derived one wins, and orbs are moved to the middle of that
		// rank, e.g. rank 5 at 10 per rank gives 55.
		if(n_CurrentUserRank > _TempUserRank){
			//Update the player's current orb amount based on the new found rank
			n_CurrentUserOrbs = (n_CurrentUserRank * n_RankOrbsPerRank) + (n_RankOrbsPerRank / 2);

			//Update the current rank amount
			_TempUserRank = n_CurrentUserRank;
			
			//Make sure to update Monetizer.cs
			Monetizer.instance.ForceRankOrbAmount(n_CurrentUserOrbs);
		}else{
			// Only a gain of exactly one rank fires the event, sound and pop-up. Larger jumps
			// update silently.
			if(n_CurrentUserRank < _TempUserRank){

				//Check to see if the difference between the two ranks is exactly 1
				//Example: _TempUserRank = 15, and n_CurrentUserRank = 14
				//15 - 14 = 1
				//Player just leveled up... tell him/her.
				int _Difference = _TempUserRank - n_CurrentUserRank;
				if(_Difference == 1){
					//Call Rank Increased Delegate/Callback Function
					if(event_onRankIncrease != null){
						event_onRankIncrease(_TempUserRank);
					}

					//Play Rank Increase Sound
					AudioSource _audio = gameObject.GetComponent<AudioSource>();
					_audio.PlayOneShot(audioclip_RankIncrease);

					//Create Rank Message
					var _NewRank = _TempUserRank + 1;
					if(_NewRank >= 90){
						_NewRank = 90;
					}
					if(_TempUserRank < 90){
						msgbox_Reference.CreateMessageBox(new string[]{"New Rank Achieved!","#57a01aff","#f3f7e9ff","#ffffffff",
							"message_with_image",
							"You've achieved a NEW RANK!", "#63a935ff", "You've achieved a NEW RANK!", "#63a935ff",
							"FlagsPack/rank_"+_NewRank, "RANK: "+_TempUserRank, "#63a935ff",
							"confirm_only", "OKAY", "#e2f4daff", "#84bb29ff", "NO", "#00ff00ff", "#ffff00ff", "bg_sample", "4123214", string.Empty,  string.Empty, string.Empty});

						msgbox_Reference.gameObject.SetActive(true);
					}else if(_TempUserRank == 90){
						msgbox_Reference.CreateMessageBox(new string[]{"**CONGRATULATIONS** MAXIMUM RANK!","#57a01aff","#f3f7e9ff","#ffffffff",
							"message_with_image",
							"**CONGRATULATIONS** YOU ARE AT THE MAXIMUM RANK!", "#63a935ff", "**CONGRATULATIONS** YOU ARE AT THE MAXIMUM RANK!", "#63a935ff",
							"FlagsPack/rank_MAX", "RANK: "+_TempUserRank, "#63a935ff", 
							"confirm_only", "OKAY", "#e2f4daff", "#84bb29ff", "NO", "#00ff00ff", "#ffff00ff", "bg_sample", "4123214", string.Empty,  string.Empty, string.Empty});

						msgbox_Reference.gameObject.SetActive(true);
					}
				}
			}else{
				//Equal - so do nothing, no rank updates to be made.
			}
		}
		
		//Make sure to update Monetizer.cs - do it now....
		Monetizer.instance.ForcePlayerRankAmount(_TempUserRank);

		// Monetizer is told the rank before it becomes the displayed rank.
		n_CurrentUserRank = _TempUserRank;
		
		//Update Rank Display via two different scenarios (2x scenarios).  Second few scenarios below.
		//Scenario 1
		if(n_CurrentUserRank > n_MaximumRank){
			//Make sure to indicate max rank has been reached
			b_MaxRankReached = true;
			
			s_RankTitle = "**MAX RANK**";

			//Update Text
			txt_RankTitle.text = s_RankTitle;

			//Update Flag Image
			img_Flag.sprite = Resources.Load<Sprite>("FlagsPack/rank_90");

			//Turn on Max Rank Particles
			particle_MaxRankParticles.SetActive(true);
		}else if(n_CurrentUserRank == n_MaximumRank){
			//Indicate Max Rank
			s_RankTitle = "**MAX RANK**";

			//Update Text
			txt_RankTitle.text = s_RankTitle;

			//Update Flag Image
			img_Flag.sprite = Resources.Load<Sprite>("FlagsPack/rank_90");

			//Turn on Max Rank Particles
			particle_MaxRankParticles.SetActive(true);

			//Play Max Rank Sound
			AudioSource _audio = gameObject.GetComponent<AudioSource>();
			_audio.PlayOneShot(audioclip_MaxRankReached);
		}else if(n_CurrentUserRank < n_MaximumRank){
			//Scenario 2 - Rank is less than MAX Rank.
			//Find the divisor for each string rank sprite
			int _RankDivisor = n_MaximumRank / 90;

			//Find out what sprite the image should be pulled from there
			int _FlagIndex = n_CurrentUserRank / _RankDivisor + 1;
			img_Flag.sprite = Resources.Load<Sprite>("FlagsPack/rank_"+_FlagIndex);
			
			//Turn off Max Rank Particles
			particle_MaxRankParticles.SetActive(false);

			txt_RankTitle.text = s_RankTitle + " " + n_CurrentUserRank;
		}
	}

	public void AddRankOrbs(int n_TotalOrbsToAdd){
		// Orbs are only added below the cap (900 with defaults), and one addition may go past it.
		if(n_CurrentUserOrbs < n_MaximumRank*n_RankOrbsPerRank){
			//Add user's orbs
			n_CurrentUserOrbs = n_CurrentUserOrbs + n_TotalOrbsToAdd;

			DataIO.instance.SaveData("Tr955ovxQx", n_CurrentUserOrbs.ToString(), false);
		}

		//Update this system's parameter(s)
		n_CurrentUserOrbs = int.Parse(DataIO.instance.LoadData("Tr955ovxQx", false));

		DoRankOrbCheck();
		
		//Play Rank Orb Addition Sound
		AudioSource _audio = gameObject.GetComponent<AudioSource>();
		_audio.PlayOneShot(audioclip_RankOrbAddition);
	}
}
