/*
 * Runs the main menu's start-up and its hand-off to the game scene. Start fades the screen and
 * runs Coroutine, which waits five seconds, then in database mode 0 also waits for the profile,
 * and then calls EndConnection. EndConnection either shows the ban window or closes the login
 * windows and marks the enter button pressed. Update waits for _enterSecondTimer to run out, then
 * Enter fades the menu; after _enterTimer and _enterThirdTimer, _startLevel is loaded while
 * streaming progress is shown. StateWindows is the one switch that shows the requested windows and
 * hides the rest.
 */
using UnityEngine;
using System.Collections; 
 
[AddComponentMenu("Black Bird/GUI/Main Menu")]
public class MainMenuHud : MonoBehaviour {
	public static MainMenuHud instance;
	public Texture _center;
	
	public float _menuAlphaDest = 1f;
	public float _menuAlpha;
	private float _menuAlphaRef = 0.0f;
	public float _menuAlphaSpeed = 50f;
	public AudioClip _enterSound;
	
	private bool _enterProcess = false;	
	
	private bool _buttonPressed = false;	
	/// <summary>
	/// Ticks every frame from Start. With the defaults, entering begins about 15 s in, and the two
	/// 2 s timers put the level load near 19 s.
	/// </summary>
	public float _enterSecondTimer = 15f;	
	private bool _skipSecondTimer = false;	
	public float _enterThirdTimer = 2f;	
	public float _enterTimer = 2f;
	
	public LevelLoader AssetLevelLoader;
	   
	private string _startLevel = "Loduot"; 
	
	public GameObject _connectionWindow;
	public GameObject _registrationWindow;
	public GameObject _connectionFailedWindow;
	public GameObject _beginWindow;
	public GameObject _banWindow;
	public GameObject _errorWindow; 
	
	public GameObject _loadingWin;
	
	public UnityEngine.UI.Slider _loadingProgressbar;
	
	public UnityEngine.UI.Image _smoothSprite;
	
	public UnityEngine.UI.Text _loadingProc;
	
	public bool DontLoad;
	
	private void Awake(){
		instance = this;
		
	}
	
	// Use this for initialization
	void Start () {
		_enterProcess = false;
		ScreenFade.FadeOut(0.3f);
		
		StartCoroutine(Coroutine());
	}
	
	void Enter(){
		_enterProcess = true;
		_menuAlphaDest = 0;
		
		CameraControl.instance.SetContrastStr(3f);
	}
	
	// Update is called once per frame
	void Update () {
		_menuAlpha = Mathf.SmoothDamp(_menuAlpha, _menuAlphaDest, ref _menuAlphaRef, Time.deltaTime * _menuAlphaSpeed);
		
		_enterSecondTimer-=Time.deltaTime;
		
		if (_buttonPressed){						
			if (!_enterProcess){
				if (_enterSecondTimer < 0 || _skipSecondTimer){
					Enter();
				}
			}
		}
		
		if (_enterProcess){
			_enterTimer-=Time.deltaTime;
			if (_enterTimer <= 0){	
				// The third timer runs only once the streamed level can be loaded, so the load
				// waits for streaming.
				if (Application.CanStreamedLevelBeLoaded(_startLevel)){
					_enterThirdTimer-=Time.deltaTime;
					if (_enterThirdTimer <= 0){
						Network.isMessageQueueRunning = false;
						Application.LoadLevel(_startLevel);
						_enterProcess = false;
					}
				}
			}
			
			// A progress of 0.456 becomes 45.6 here; the slider gets 0.456 and the label "46%",
			// because Convert.ToInt32 rounds.
			float loadingCur = 	Application.GetStreamProgressForLevel(_startLevel) * 100.0f;
			
			if (_loadingWin != null){
				// Once the load call clears _enterProcess, the loading window is hidden in that
				// same frame.
				_loadingWin.SetActive(_enterProcess);
			}
			
			if (_loadingProgressbar != null){
				_loadingProgressbar.value = loadingCur/100.0f;
			}
			
			if (_loadingProc != null){
				_loadingProc.text = System.Convert.ToInt32(loadingCur).ToString()+"%";
			}
			
			if (_smoothSprite != null && !DontLoad){
				// The overlay's alpha is the inverse of the menu alpha, so the black sprite fades
				// in as the menu fades out.
				float a = 1.0F - _menuAlpha;
				
				_smoothSprite.enabled = a > 0;
				_smoothSprite.color = BB_GUI.instance.SetCustomColor(0, 0, 0, a);
			}
		}
	}
    
	void ButEnter(){
		Debug.Log("enter");
		_buttonPressed = true;
	}
	
	void OnGUI(){
	
	}
	
	public void TryToConnect(){
		Debug.Log("TryToConnect()!");
		
		StateWindows(true);
    }
	
	//what should be executed after connection
	void EndConnection(){
		if (GlobalSettings.DatabaseMode == 0){
			if (PhpVersionTest.I.profile_banned){
				if (_connectionWindow != null){
					_connectionWindow.active = false;
					StateWindows(false, false, false, false, true);
				}
				
				Debug.Log("ban message");
				return;
			}
		}
		
		if (_connectionWindow != null){
			_connectionWindow.SetActive(false);
		}
		
		if (_registrationWindow != null){
			_registrationWindow.SetActive(false);
		}
		
		ButEnter();
	}
	
	public IEnumerator Coroutine() {
		yield return new WaitForSeconds(5);
		if (GlobalSettings.DatabaseMode == 0){
			while (!PhpVersionTest.I.profile_loaded){
				yield return null;
			}
		}
		
		EndConnection();
    }
	
	public void RegistrationWindow() {
		StateWindows(false, false, true, false, false, false);
    }
	
	public void ConnectionFailed() {
		Debug.Log ("Connection Failed Called)");
		
		StateWindows(false, true);
    }
	
	public void PhpDown() {
		StateWindows(false, true, false, false, false, true);
	}
	
	/// <summary>
	/// A window is shown only when its flag is true, and every omitted flag defaults to false; for
	/// example, PhpDown shows the failed and error windows and hides the other four.
	/// </summary>
	void StateWindows(bool conect = false, bool connecfail = false, bool registr = false, bool begin = false, bool ban = false, bool error = false)	{
		if (_connectionWindow != null){
			_connectionWindow.active = conect;
		}
		
		if (_registrationWindow != null){
			_registrationWindow.active = registr;
		}
		
		if (_connectionFailedWindow != null){
			_connectionFailedWindow.active = connecfail;
		}
		
		if (_beginWindow != null){
			_beginWindow.active = begin;
		}
		
		if (_banWindow != null){
			_banWindow.active = ban;
		}
		
		if (_errorWindow != null){
			_errorWindow.active = error;
		}
	}
	
	public void OpenSocial(string social){
		Debug.Log ("+++ MainMenuHud.OpenSocial(String) : Void: "+social);
		
			if (social.Equals("FB")){
				Adunion4Unity.Instance.ShareFb();
			}			
	}
	
	public void OpenRateUs(){
		var bc = FindObjectOfType<SocialNetworkBehaviour>();
		if(bc != null)
		{
			bc.OpenRateUS();
		}
	}	
}
