/*
 * Draws a touch menu with Unity's immediate-mode GUI and keeps the sound setting in PlayerPrefs
 * under "SoundOn". Start sizes every button once from the screen and normalises the stored value
 * to "True" or "False". Update reads that value each frame to mute or unmute audio, so the GUI
 * buttons only have to write it. The isQuit flag, toggled by Escape, switches OnGUI between the
 * menu buttons and a quit dialog.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	
	
	public Texture texTitle;
	
	public Texture DialogueQuit;
	public GUISkin mySkin;
	Texture musicOnText;
	Texture musicOffText;
	
	Texture texShare;
	Texture texSoundOn;
	Texture texSoundOff;
	
	bool isQuit;	

	bool help_window = false;
	public Texture helpScreen;
	public Texture bg_wall;
	public GameObject cam;
	
	public GameObject AudioListenerObj;
	/// <summary>
	/// Each button has a small rectangle for rest and a big one, shifted up and left by 0.5% of the
	/// screen and slightly larger, used while the pointer is over the small one.
	/// </summary>
	Rect smallplayRect,bigplayRect,smallhelpRect,bighelpRect,smallmoregameRect,
	bigmoregameRect, smallshareRect,
	bigshareRect,smallsoundonRect,bigsoundonRect,smallsoundoffRect,bigsoundoffRect,smallbackRect,bigbackRect;
	
	void Start(){
		// Heights come from the width times the artwork ratio, so buttons keep their shape at any
		// resolution: on a 1280-wide screen the play button is 217.6 px wide and 217.6*196/293 ≈
		// 145.6 px tall.
		smallplayRect=new Rect(Screen.width*0.03f,Screen.height*0.7f, Screen.width*0.17f,Screen.width*0.17f*196f/293f);
		bigplayRect=new Rect(Screen.width*0.025f,Screen.height*0.695f, Screen.width*0.19f,Screen.width*0.19f*196f/293f);
		
		smallmoregameRect = new Rect(Screen.width*0.852f,Screen.height*0.4f,Screen.width*0.09f*157f/158f,Screen.width*0.09f*157f/158f);
		bigmoregameRect = new Rect(Screen.width*0.847f,Screen.height*0.395f,Screen.width*0.1f*157f/158f,Screen.width*0.1f*157f/158f);
		
		
		smallshareRect = new Rect(Screen.width*0.852f,Screen.height*0.58f,Screen.width*0.09f*157f/158f,Screen.width*0.09f*157f/158f);
		bigshareRect = new Rect(Screen.width*0.847f,Screen.height*0.575f,Screen.width*0.1f*157f/158f,Screen.width*0.1f*157f/158f);
		
		smallsoundonRect = new Rect(Screen.width*0.852f,Screen.height*0.76f,Screen.width*0.09f*157f/158f,Screen.width*0.09f*157f/158f);
		bigsoundonRect = new Rect(Screen.width*0.847f,Screen.height*0.755f,Screen.width*0.1f*157f/158f,Screen.width*0.1f*157f/158f);
		
		// Identical to the sound-on rectangles, because only one of the two sound buttons is drawn
		// in a frame.
		smallsoundoffRect = new Rect(Screen.width*0.852f,Screen.height*0.76f,Screen.width*0.09f*157f/158f,Screen.width*0.09f*157f/158f);
		bigsoundoffRect = new Rect(Screen.width*0.847f,Screen.height*0.755f,Screen.width*0.1f*157f/158f,Screen.width*0.1f*157f/158f);
		
		smallbackRect=new Rect(Screen.width*0.01f,Screen.height*0.84f,Screen.width*0.09f*157f/158f,Screen.width*0.09f*157f/158f);
		bigbackRect=new Rect(Screen.width*0.005f,Screen.height*0.835f,Screen.width*0.1f*157f/158f,Screen.width*0.1f*157f/158f);
	
		
		// timeScale survives scene loads, so this undoes any slow-down set elsewhere before the
		// menu runs.
		Time.timeScale = 1;
		isQuit=false;
		// Any value other than "False", including a missing key, becomes "True", so sound defaults
		// to on and later checks compare against just these two strings.
		if(PlayerPrefs.GetString("SoundOn") == "False") {
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
		}
		else {
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		} 
		AdsManager.ShowBanner();
		AdsManager.ShowAdmobInterstitial();
	}
	
	void Update(){
		// Escape closes the help window if it is open; otherwise it toggles the quit dialog, so a
		// second press dismisses it.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(help_window)
				help_window =false;
			else
				isQuit = !isQuit;
		}
		
		// Applied every frame rather than on click; both the global listener volume and the
		// listener object are switched.
		if(PlayerPrefs.GetString("SoundOn") == "True") {
			AudioListener.volume = 1;
			AudioListenerObj.gameObject.SetActive(true);
		}
		if(PlayerPrefs.GetString("SoundOn") == "False") {
			AudioListener.volume = 0;
			AudioListenerObj.gameObject.SetActive(false);
		}
	}
	
	
	void OnGUI(){
		GUI.skin = mySkin;
		// The hover test always uses the small rectangle, so growing into the big one does not
		// change whether the pointer counts as inside.
		Rect _playRect = smallplayRect;
		if(smallplayRect.Contains(Event.current.mousePosition)){
			_playRect = bigplayRect;
		}
		Rect _helpRect = smallhelpRect;
		if(smallhelpRect.Contains(Event.current.mousePosition)){
			_helpRect = bighelpRect;
		}
		Rect _moregameRect = smallmoregameRect;
		if(smallmoregameRect.Contains(Event.current.mousePosition)){
			_moregameRect = bigmoregameRect;
		}
		Rect _shareRect = smallshareRect;
		if(smallshareRect.Contains(Event.current.mousePosition)){
			_shareRect = bigshareRect;
		}
		
		Rect _soundonRect = smallsoundonRect;
		if(smallsoundonRect.Contains(Event.current.mousePosition)){
			_soundonRect = bigsoundonRect;
		}
		Rect _soundoffRect = smallsoundoffRect;
		if(smallsoundoffRect.Contains(Event.current.mousePosition)){
			_soundoffRect = bigsoundoffRect;
		}
		
		Rect _backRect = smallbackRect;
		if(smallbackRect.Contains(Event.current.mousePosition)){
			_backRect = bigbackRect;
		}
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_wall);
		GUI.DrawTexture(new Rect(Screen.width*0.01f,Screen.height*0.15f,Screen.width*0.4f,Screen.width*0.4f*257/650),texTitle);
		
		if(!isQuit) {
			
			// Buttons have no label and take their look from mySkin.customStyles by index; indices
			// 1 and 4 to 9 are used, so the skin needs at least ten styles.
			if(GUI.Button(_playRect ,"",mySkin.customStyles[1])){
				AdsManager.HideBanner();
				Application.LoadLevel("Scene_01");
			}
			
			// Only the button for the current setting is drawn; pressing it saves the opposite
			// value and Update applies it on the next frame.
			if(PlayerPrefs.GetString("SoundOn") == "True") {
					if(GUI.Button(_soundonRect ,"",mySkin.customStyles[4])){
						
						PlayerPrefs.SetString("SoundOn", "False");
						
						PlayerPrefs.Save();
						
					}
				}
				
			else{
					
					if(GUI.Button(_soundoffRect ,"",mySkin.customStyles[5])){
						
						PlayerPrefs.SetString("SoundOn", "True");
						PlayerPrefs.Save();
						
					}
				}
				
				if(GUI.Button(_moregameRect ,"",mySkin.customStyles[6])){
				
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");						
					
				}
				
				if(GUI.Button(_shareRect ,"",mySkin.customStyles[7])){
				
					SocialNetworks.ShareURL("Rescue Blackbox","https://play.google.com/store/apps/details?id=com.example.rescue.blackbox");
					
					
				}
			}
		
		else {
			// The dialog height follows its 72:49 artwork ratio; both buttons sit at 57% of the
			// screen height, one on each side.
			GUI.DrawTexture(new Rect(Screen.width*0.25f,Screen.height *0.3f,Screen.width*0.5f,Screen.width*0.5f*49/72),DialogueQuit);
			
			if(GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.34f + Screen.height*0.23f,
			                       Screen.width*0.09f, Screen.width*0.09f),"",mySkin.customStyles[8])){
				Application.Quit();
			}
			
			
			
			if(GUI.Button(new Rect(Screen.width*0.58f,Screen.height*0.34f+ Screen.height*0.23f,
			                       Screen.width*0.09f, Screen.width*0.09f),"",mySkin.customStyles[9])) {
				isQuit = false;
			}

		}
	}

	void Load(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large );
        Handheld.StartActivityIndicator();
	}
	
}
