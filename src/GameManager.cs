/*
 * Runs the level's HUD, pause dialog, game-over screen and player death sequence, and shares state
 * with other scripts through static fields. Start resets those statics, reads saved preferences
 * and lays out every button rect in proportion to the screen. Each OnGUI pass picks hover-enlarged
 * rects, draws the HUD while playing, copies health into currentHealth, and draws the pause or
 * game-over dialog, which also sets Time.timeScale. When currentHealth reaches zero the death
 * sequence runs once, and two Invoke delays later deathtrue sets death and isGameOver. Update
 * handles the sniper field-of-view zoom and the Escape pause toggle.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public GameObject fadeouttexture;
	/// <summary>
	/// Static fields keep their values across scene loads, which is why Start resets every one of
	/// them.
	/// </summary>
	public static bool isPause;
	public static bool isGameOver;
	public GUISkin guiSkin;
	public GUISkin fireb;
	public Texture texBG;
	public Texture gameoverTex;
	
	/// <summary>
	/// Each button has a small rect and a big rect. The big one is larger and shifted up and left,
	/// so the button appears to grow in place under the mouse.
	/// </summary>
	private Rect smallpauseRect;
	private Rect bigpauseRect;
	private Rect smallrestartRect;
	private Rect bigrestartRect;
	private Rect smallresumeRect;
	private Rect bigresumeRect;
	private Rect smallmenuRect;
	private Rect bigmenuRect;
	private Rect pauserect;
	private Rect restartRect;
	private Rect resumeRect;
	private Rect menuRect;
	private Rect gameoverrestartRect;
	private Rect gameovermenuRect;
	private Rect smallgameovermenu;
	private Rect biggameovermenu;
	private Rect smallgameoverrestart;
	private Rect biggameoverrestart;
	public Texture crosshair;
	
	public static int score;
	private int bestScore;
	public Texture ribbonbg;
	public static float health;
	public static float currentHealth=1000;
	private int INITIAL_HEALTH =1000;
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	public Texture clockBG;
	public Texture clockFG;
	private float newBarWidth;

	private Rect SniperRect;
	private bool sniperView=true;
	public static bool zoomsniper;
	private bool allowsniper;
	public static bool showSniper;
	public static bool zoomout;
	public static bool dontzoomsecondcam;
	public static bool death;
	public GameObject trigger;
	public GameObject trigger2;
	private SkinnedMeshRenderer characterRenderer;
	private SkinnedMeshRenderer weaponRenderer;
	/// <summary>
	/// Set on the first pass that finds currentHealth at or below zero, so the death sequence
	/// starts only once.
	/// </summary>
	private bool dying;
	public Texture grenadeTex;
	public Texture bulletsTex;

	void Start()
	{
		// timeScale is global and a scene load does not reset it, so it is restored here.
		Time.timeScale=1;
		fadeouttexture.SetActive(true);
		isPause = false;
		isGameOver = false;
		score = 0;
		// GetInt returns 0 when no best score has been saved.
		bestScore = PlayerPrefs.GetInt("bestScore");

		sniperView = true;

		zoomsniper = false;
		showSniper = false;
		allowsniper = false;
		zoomout = false;
		death = false;
		dontzoomsecondcam = false;

		// Font size follows screen width: at 1280 wide, (int)(1280 × 0.027) gives 34.
		guiSkin.customStyles[6].fontSize = (int)(Screen.width * 0.027f);
		
		// Width and height both come from Screen.width, so buttons stay square. At 1280×720 the
		// small pause rect is 76.8 square at (1126.4, 79.2) and the big one is 89.6 square at
		// (1120, 75.6).
		smallpauseRect = new Rect(Screen.width * 0.88f, Screen.height * 0.11f, Screen.width * 0.06f, Screen.width * 0.06f);
		bigpauseRect = new Rect(Screen.width * 0.875f, Screen.height * 0.105f, Screen.width * 0.07f, Screen.width * 0.07f);
		smallrestartRect = new Rect(Screen.width * 0.21f, Screen.height * 0.45f, Screen.width * 0.1f, Screen.width * 0.1f);
		bigrestartRect = new Rect(Screen.width * 0.205f, Screen.height * 0.445f, Screen.width * 0.12f, Screen.width * 0.12f);
		smallresumeRect = new Rect(Screen.width * 0.69f, Screen.height * 0.45f, Screen.width * 0.1f, Screen.width * 0.1f);
		bigresumeRect = new Rect(Screen.width * 0.685f, Screen.height * 0.445f, Screen.width * 0.12f, Screen.width * 0.12f);
		smallmenuRect = new Rect(Screen.width * 0.46f, Screen.height * 0.45f, Screen.width * 0.1f, Screen.width * 0.1f);
		bigmenuRect = new Rect(Screen.width * 0.455f, Screen.height * 0.445f, Screen.width * 0.12f, Screen.width * 0.12f);

		//Gameovers
		smallgameovermenu = new Rect(Screen.width * 0.6f, Screen.height * 0.47f, Screen.width * 0.1f, Screen.width * 0.1f);
		biggameovermenu = new Rect(Screen.width * 0.595f, Screen.height * 0.47f, Screen.width * 0.12f, Screen.width * 0.12f) ;
		smallgameoverrestart = new Rect(Screen.width * 0.33f, Screen.height * 0.47f, Screen.width * 0.1f, Screen.width * 0.1f);
		biggameoverrestart = new Rect(Screen.width * 0.325f, Screen.height * 0.47f, Screen.width * 0.12f, Screen.width * 0.12f);
		
		// The health bar is sized from screen height. At 720 high it is 240×30 at (151, 19) after
		// the int casts.
		btnHealthWidth = (int)(Screen.height * 0.3345f);
		btnHealthHeight = (int)(Screen.height * 0.043f);
		btnHealthX = (int)(Screen.height * 0.21f);
		btnHealthY = (int)(Screen.height * 0.027f);

		// While health equals INITIAL_HEALTH, the value here stays. Once health differs,
		// OnGUI copies it into currentHealth, which drives the death check.
		health=INITIAL_HEALTH;
		currentHealth=102;

		// Any stored value other than "False", including no key at all, turns sound on and saves
		// "True".
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			AudioListener.volume = 0;
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			AudioListener.volume = 1;
		}
	}
	
	void Update()
	{
		// Lerping by Time.deltaTime × 4 each frame eases toward 20. At 60 fps the factor is about
		// 0.067, so a 60° view drops to about 57.3 on the first frame.
		if(zoomsniper && GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled)
		{
			Camera.main.fieldOfView=Mathf.Lerp(Camera.main.fieldOfView,20,Time.deltaTime*4);
		
		}
		else if(!zoomsniper && zoomout&& GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled)
		{
			Camera.main.fieldOfView=Mathf.Lerp(Camera.main.fieldOfView,60,Time.deltaTime*4);
		}
		
		// Pausing here only sets isPause. OnGUI then sets timeScale and volume to 0. Resuming
		// restores volume only when SoundOn is "True".
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(!isPause && !isGameOver)
			{
				isPause = true;
				
				AdsManager.ShowBanner();
			}
			else if(isPause && !isGameOver)
			{
				Time.timeScale = 1;
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					AudioListener.volume = 1;
				}
				isPause = false;
				AdsManager.HideBanner();
			}
		}
	}
	
	void OnGUI()
	{
		// The hover swap runs on every OnGUI pass, before any button is drawn with these rects.
		pauserect = smallpauseRect;
		if(smallpauseRect.Contains(Event.current.mousePosition))
		{
			pauserect = bigpauseRect;
		}
		
		restartRect = smallrestartRect;
		if(smallrestartRect.Contains(Event.current.mousePosition))
		{
			restartRect = bigrestartRect;
		}
		
		resumeRect = smallresumeRect;
		if(smallresumeRect.Contains(Event.current.mousePosition))
		{
			resumeRect = bigresumeRect;
		}
		
		menuRect = smallmenuRect;
		if(smallmenuRect.Contains(Event.current.mousePosition))
		{
			menuRect = bigmenuRect;
		}

		gameovermenuRect = smallgameovermenu;
		if(smallgameovermenu.Contains(Event.current.mousePosition))
		{
			gameovermenuRect = biggameovermenu;
		}
		
		gameoverrestartRect = smallgameoverrestart;
		if(smallgameoverrestart.Contains(Event.current.mousePosition))
		{
			gameoverrestartRect = biggameoverrestart;
		}

		if(!isPause && !isGameOver)
		{
			// Height keeps the ribbon texture's 1156:156 aspect ratio at 90% of screen width.
			GUI.DrawTexture(new Rect(Screen.width * 0.04f, Screen.height * 0.01f, Screen.width * 0.9f, Screen.width * 0.9f * 156f/1156f), ribbonbg);

			GUI.DrawTexture(new Rect(Screen.width*0.75f,Screen.height*0.029f,Screen.width*0.035f,Screen.width*0.035f*106/130),bulletsTex);
			
			GUI.Label(new Rect(Screen.width*0.8f,Screen.height*0.03f,Screen.width*0.14f,Screen.height*0.21f),""+firebutton.ammo,fireb.customStyles[1]);

			GUI.DrawTexture(new Rect(Screen.width*0.84f,Screen.height*0.02f,Screen.width*0.03f,Screen.width*0.03f*106/83),grenadeTex);

			GUI.Label(new Rect(Screen.width*0.88f,Screen.height*0.032f,Screen.width*0.14f,Screen.height*0.21f),""+firebutton.grenadeno+"/5",fireb.customStyles[1]);

			// The button only sets isPause. The freeze and the pause dialog come from the isPause
			// check at the end of this same pass.
			if(GUI.Button(pauserect, "", guiSkin.customStyles[0]))
			{
				AdsManager.ShowBanner();
				AdsManager.ShowLeadboltInterstial();
				isPause=true;
				print("ispause");
			}
			
			if(!move2.hideCrossAir && GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.47f, Screen.height * 0.46f, Screen.width * 0.05f, Screen.width * 0.05f), crosshair);
			}
			GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.03f, Screen.width * 0.14f, Screen.height * 0.21f), "" + score, guiSkin.customStyles[6]);
			GUI.Label(new Rect(Screen.width * 0.63f, Screen.height * 0.03f, Screen.width * 0.14f, Screen.height * 0.21f), "" + bestScore, guiSkin.customStyles[6]);
			
			// The bar width is the fraction of INITIAL_HEALTH scaled by btnHealthWidth / 1.23.
			// With health 500 and width 240 it is 0.5 × 240 / 1.23 ≈ 97.6.
			if(health==INITIAL_HEALTH)
			{
				newBarWidth = (health/INITIAL_HEALTH)*btnHealthWidth/1.23f;
			}
			else
			{
				currentHealth = health;
				newBarWidth = (currentHealth/INITIAL_HEALTH)*btnHealthWidth/1.23f;
			}
			
			GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
			
			if(health > 0)
			{
				// The foreground rect's top is at 2.3 × btnHealthY and its height is −0.6 ×
				// btnHealthHeight. At 720 high that is y ≈ 43.7 with height −18.
				GUI.DrawTexture(new Rect(Screen.height*0.25f, btnHealthY+(btnHealthY*1.3f), newBarWidth, btnHealthHeight-(btnHealthHeight*1.6f)), clockFG);
			}

			// A new best is written to PlayerPrefs and saved as soon as the score passes it.
			if (score > bestScore)
			{
				bestScore = score;
				PlayerPrefs.SetInt("bestScore",bestScore);
				PlayerPrefs.Save();
			}

			if(showSniper && GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled)
			{
				if(GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.30f, Screen.width * 0.09f, Screen.width * 0.09f), "", guiSkin.customStyles[7]))
				{
					// Each press toggles the zoom target. zoomout and dontzoomsecondcam only ever
					// get set to true here.
					zoomsniper=!zoomsniper;
					zoomout=true;
					dontzoomsecondcam=true;
				}
			}
		}
		
		// Death sequence: enable the triggers, release the enemy flags, and play the death
		// animation on layer 1, once. Invoke uses scaled time, so hidePlayer runs 1.7 s later and
		// game over follows 2 s after that.
		if(currentHealth<=0 && !dying)
		{
			dying = true;
			trigger.SetActive(true);
			trigger2.SetActive(true);

			StaticTopEnemyAI.movestaticEnemies_Heli=true;
			MovingEnemiesAI.movemovingEnemies_Heli=true;

			// Putting Dead_2 on layer 1 places it above layer-0 clips, and StopAll halts every
			// other playing animation.
			GameObject.Find("player").animation["Dead_2"].layer=1;
			GameObject.Find("player").animation.Play("Dead_2",PlayMode.StopAll);
			
			Invoke("hidePlayer",1.7f);
		}
		// This is checked on every OnGUI pass, so the game-over screen and the muting repeat for
		// as long as either flag is set.
		if(death || isGameOver)
		{
			OnDeath();
			AudioListener.volume = 0;
		}
		if (isPause) {
			
			Time.timeScale = 0;
			AudioListener.volume =0;
			DrawPauseDialog ();
		}
	}
	
	/// <summary>
	/// Resume restores timeScale and conditional sound. Menu and restart set timeScale to 1 before
	/// loading, because it would otherwise stay 0 in the loaded scene.
	/// </summary>
	void DrawPauseDialog()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texBG);
	
		if(GUI.Button(resumeRect, "", guiSkin.customStyles[1]))
		{
			isPause = false;
			Time.timeScale = 1;
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{
				AudioListener.volume = 1;
			}
			
			AdsManager.HideBanner();
		}
		if(GUI.Button(menuRect, "", guiSkin.customStyles[2]))
		{
			Time.timeScale = 1;
			AdsManager.HideBanner();
			Application.LoadLevel ("MainMenu");
		}
		if(GUI.Button(restartRect, "", guiSkin.customStyles[3]))
		{
			Time.timeScale = 1;
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{
				AudioListener.volume = 1;
			}
			AdsManager.HideBanner();
			Application.LoadLevel ("Scene_01");
		}
	}
	
	/// <summary>
	/// Sets timeScale to 0 each time it draws. Both buttons set it back to 1 before loading a
	/// scene.
	/// </summary>
	public void OnDeath()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), gameoverTex);
		Time.timeScale=0;
		if(GUI.Button(gameoverrestartRect, "", guiSkin.customStyles[3]))
		{
			Time.timeScale = 1;
			AdsManager.HideBanner();
			Application.LoadLevel ("Scene_01");
		
		}
		if(GUI.Button(gameovermenuRect, "", guiSkin.customStyles[2]))
		{
			Time.timeScale = 1;
			AdsManager.HideBanner();
			Application.LoadLevel ("MainMenu");
		}
	}

	/// <summary>
	/// Finds the character and weapon renderers by object name, hides them, shows ads, then
	/// schedules deathtrue 2 seconds later in scaled time.
	/// </summary>
	void hidePlayer()
	{
		characterRenderer = GameObject.Find("Marine_character").GetComponent<SkinnedMeshRenderer>();
		weaponRenderer = GameObject.Find("AK74M_Scope_LOD0").GetComponent<SkinnedMeshRenderer>();
		
		characterRenderer.enabled=false;
		weaponRenderer.enabled=false;

		AdsManager.ShowChartboostInterstitial();
		AdsManager.ShowBanner();
		Invoke("deathtrue",2);
	}

	void deathtrue()
	{
		death=true;
		isGameOver=true;
	}
}
