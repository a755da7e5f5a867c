// Plain stand-in for the MoreMountains Highroad Engine and MoreMountains Tools: only the parts the
// game's scripts use. There is no racing physics; the car drives straight on at its speed.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MoreMountains.Tools
{
	// Instance finds or makes the one object, kept across scenes.
	public class PersistentSingleton<T> : MonoBehaviour where T : Component
	{
		static T s_Instance;

		public static T Instance
		{
			get
			{
				if (s_Instance == null)
				{
					foreach (GameObject go in EngineHost.AllObjects)
					{
						if (go.GetComponent<T>() != null)
						{
							s_Instance = go.GetComponent<T>();
						}
					}
				}
				if (s_Instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					s_Instance = go.AddComponent<T>();
					DontDestroyOnLoad(go);
				}
				return s_Instance;
			}
		}
	}
}

namespace MoreMountains.HighroadEngine
{
	public class LocalLobbyManager : MoreMountains.Tools.PersistentSingleton<LocalLobbyManager>
	{
	}

	public class StartScreen : MonoBehaviour
	{
	}

	// LoadScene goes through the scene 0_LoadingScreen for one frame, then loads the scene asked for.
	public class LoadingSceneManager : MonoBehaviour
	{
		static string s_SceneToLoad;

		public static void LoadScene(string sceneToLoad)
		{
			s_SceneToLoad = sceneToLoad;
			SceneManager.LoadScene("0_LoadingScreen");
		}

		void Start()
		{
			if (s_SceneToLoad != null)
			{
				SceneManager.LoadScene(s_SceneToLoad);
				s_SceneToLoad = null;
			}
		}
	}

	public class InputManager : MonoBehaviour
	{
		public static InputManager Instance;
		public float Horizontal;
		public float Vertical;

		void Awake()
		{
			Instance = this;
		}

		public void HorizontalPosition(float value)
		{
			Horizontal = value;
		}

		public void VerticalPosition(float value)
		{
			Vertical = value;
		}
	}

	public class FaderManager : MonoBehaviour
	{
		public static FaderManager Instance;
		public CanvasGroup Fader;

		void Awake()
		{
			Instance = this;
		}

		// Fades in (state true: the fader covers the screen) or out.
		public void FaderOn(bool state, float duration)
		{
			Fader.alpha = state ? 1f : 0f;
		}
	}

	public class RaceManager : MonoBehaviour
	{
		public RectTransform EndGamePanel;
		public bool _isPlaying;
		public Transform[] Checkpoints;

		void Start()
		{
			_isPlaying = true;
		}
	}

	public class BaseController : MonoBehaviour
	{
		public float Speed;
		public int _currentWaypoint;
		public bool IsBoosting;
		public bool IsAltActionHeld;

		void Update()
		{
			transform.position = transform.position + transform.forward * (Speed * Time.deltaTime);
		}

		public void EndBoost()
		{
			IsBoosting = false;
		}

		public void AltActionPressed()
		{
			IsAltActionHeld = true;
		}

		public void AltActionReleased()
		{
			IsAltActionHeld = false;
		}
	}
}
