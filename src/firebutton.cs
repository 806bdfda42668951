/*
 * Turns touches on an on-screen fire area into rifle shots and grenade launches against tagged
 * scene objects, and keeps score, ammo, health-pickup display and death animations up to date.
 * Update reads touches, spends ammo through Shoot and raises the shared checkhitmul flag. OnGUI
 * draws the buttons, lowers that flag and resolves the shot with a centre-of-screen raycast in
 * checkhit, or in launchGrenade when a grenade is armed. Hit handling branches on the collider's
 * tag and the enemy's name to pick a death clip, effects and points. A frame counter in Update
 * drives the health box's blinking, which OnGUI applies.
 */
using UnityEngine;

public class firebutton : MonoBehaviour {
	
	/// <summary>
	/// hit and ray are shared by checkhit, launchGrenade and playEnemyDeathAnim; after
	/// launchGrenade, hit holds the grenade's aim point, and playEnemyDeathAnim measures distances
	/// from it.
	/// </summary>
	RaycastHit hit;
	Ray ray;

	public GameObject gunpos;
	public Texture FireTexture;
	public GUISkin fireb;

	GameObject bloodEffect;
	public GameObject prefebBlood;
	public GameObject muzzleFlash;
	GameObject muzzleEffect;
	
	public AudioClip FireSound;
	public AudioClip bullethitboxSound;
	public AudioClip playerhitenemy;
	public AudioClip bullethitstoneSound;
	public AudioClip bullethitmetalSound;
	public AudioClip ReloadSound;
	/// <summary>
	/// One body-hit counter for all enemies, not one per enemy. Any body hit lowers it, the hit
	/// that takes it to 0 kills the enemy just hit, and it then resets to 2. Example: a body hit on
	/// a rifle enemy (2→1), then one on a different gun enemy (1→0), kills the gun enemy.
	/// </summary>
	int enemyLife=2;
	public int a=1;
	
	private Rect rectFire;
	/// <summary>
	/// Hit area for touches, tested against raw touch positions, which are measured from the
	/// bottom-left. GUI rects are measured from the top-left. It stays empty until the first OnGUI
	/// pass builds it, so no touch matches before then.
	/// </summary>
	Rect rect;
	public Camera cam;
	
	public GameObject prefabConcrete;
	GameObject concreteEffect;
	public GameObject prefabdust;
	GameObject dustEffect;
	public GameObject prefabwood;
	GameObject woodEffect;
	public GameObject prefabMetal;
	GameObject metalEffect;
	public GameObject prefabsmoke;
	GameObject smokeEffect;
	public Texture bulletTexture;
	public Texture bulletbgTexture;
	Touch touch;
	bool hitbool;
	/// <summary>
	/// False means Update has asked for a shot that OnGUI has not yet resolved; OnGUI sets it back
	/// to true when it resolves the shot.
	/// </summary>
	public static bool checkhitmul=true;
	
	public Transform player;
	GameObject locateParent;
	/// <summary>
	/// Lowered by Shoot and set back to 50 by Reload; checkhit fires only while it is above 0.
	/// </summary>
	public static int ammo;
	public static bool grenadeTaken;
	public static bool showGrenadebtn;
	int grenadeoption;

	public GameObject grenadeLauncherPrefab;
	GameObject grenadeLauncherEffect;
	public GameObject grenadepos;
	GameObject explosioneffect;
	public GameObject prefebexplosion;

	GameObject[] rifleenemies;
	GameObject[] gunenemies;
	GameObject[] rifleenemies3;
	GameObject[] gunenemies3;
	GameObject[] rifleenemies4;
	GameObject[] gunenemies4;
	public Texture grenadeTex;
	public static int grenadeno;

	/// <summary>
	/// Counts frames while health is below 999; values 41–59 make the health box visible and 60
	/// restarts the cycle.
	/// </summary>
	int counter;
	public static bool showcircle;
	public GameObject healthbox;

	// Use this for initialization
	void Start () {
		// Static fields keep their values for the life of the application, so they are reset here
		// each time the component starts.
		ammo = 50;
		grenadeno = 0;
		checkhitmul = true;
		grenadeTaken = false;
		showcircle = false;
		grenadeoption = 0;
		player.animation["Standing_Fire_One_Shot"].layer = 11;
		// Font scales with screen width and is truncated to an int: at 1280 px wide, 1280×0.027 =
		// 34.56 gives 34.
		fireb.customStyles[1].fontSize = (int)(Screen.width*0.027f);
		counter = 0;
		showGrenadebtn = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Returning here also pauses the health-box blink counter below.
		if(move2.disableFire)
		{
			return;
		}
		for(int i=0;i<Input.touchCount;i++)
		{
			Touch t1=Input.GetTouch(i);
			if(rect.Contains(t1.position))
			{
				// A new touch fires once at once and clears any pending repeat. The check below
				// then schedules the next Shoot 0.2 s later, so the first shot is immediate.
				if(Input.GetTouch(i).phase==TouchPhase.Began)
				{
					Shoot();
					checkhitmul = false;
					CancelInvoke("Shoot");
				}
			}
			// While a finger stays inside the area, a Shoot is kept scheduled 0.2 s ahead, which
			// gives auto-fire. checkhitmul is lowered on every such frame, so OnGUI resolves a
			// raycast then, not when Shoot runs.
			if(rect.Contains(Input.GetTouch(i).position)&&!IsInvoking("Shoot"))
			{
				checkhitmul=false;
				Invoke("Shoot", 0.2f);
			}

			// Lifting any finger cancels the pending repeat shot.
			if(t1.phase == TouchPhase.Ended)
			{
				CancelInvoke("Shoot");
			}
		}
		// Example cycle at low health: counter rises 0→60 over 60 frames. showcircle is true while
		// it reads 41–59 (19 frames), then it is cleared and counter restarts at 0.
		if(counter>40 && counter < 60)
		{
			showcircle = true;
		}
		if(counter == 60)
		{
			showcircle = false;
			counter = 0;
		}
		// Health of 999 or more, such as the 1000 set by shooting a health box, freezes the
		// counter and with it showcircle.
		if(GameManager.health<999f)
		{
			counter++;
		}
	}
	
	void OnGUI()
	{
		if(!GameManager.isPause)
		{
			
			if(!GameManager.isGameOver)
			{
				if(move2.disableFire)
				{
					return;
				}

				// The grenade button disappears after five grenades have been armed in this run.
				if(showGrenadebtn && grenadeno < 5)
				{
					if(GUI.Button(new Rect(Screen.width*0.8f,Screen.height*0.5f,Screen.width*0.1f,Screen.width*0.1f),string.Empty,fireb.customStyles[2]))
					{
						// Arming a grenade makes the next resolved shot go through launchGrenade
						// and makes Shoot skip the ammo cost.
						grenadeTaken=true;
						grenadeno++;
						
						player.animation.Play("Reload_",PlayMode.StopAll);	
						audio.PlayOneShot(ReloadSound);			
					}
				}
				// Rebuilt on every GUI pass, so the touch area follows the current screen size.
				rect=new Rect(Screen.width*0.8f,Screen.height*0.08f,Screen.width*0.15f,Screen.width*0.15f);
				// OnGUI can run more than once per frame, for layout and repaint events. Setting
				// the flag back first means a request is resolved only once.
				if(!checkhitmul)
				{
					checkhitmul=true;
					GUI.DrawTexture(new Rect(Screen.width*0.8f,Screen.height*0.71f,Screen.width*0.17f,Screen.width*0.17f),FireTexture);
					if(!grenadeTaken)
						checkhit();
					else
						launchGrenade();
				}
				else
				{
					
					// Idle look of the fire button. Its click result is ignored because firing is
					// driven by touches in Update.
					if(GUI.Button(new Rect(Screen.width*0.8f,Screen.height*0.7f,Screen.width*0.15f,Screen.width*0.15f),string.Empty,fireb.customStyles[0]))
					{
					}
				}
		
				// Editor-only testing: holding Left Control fires on every GUI event without going
				// through Shoot, so no ammo is spent.
				if(Application.platform == RuntimePlatform.WindowsEditor)
				{
					if(Input.GetKey(KeyCode.LeftControl))
					{
						AudioSource.PlayClipAtPoint(FireSound,cam.transform.position);
						checkhit();	
					}
				}
				// The health box follows showcircle only while enemiesActive.hidehealthbox is
				// false; otherwise it is left as it is.
				if(showcircle && !enemiesActive.hidehealthbox)
				{
					healthbox.SetActive(true);
				}
				if(!showcircle && !enemiesActive.hidehealthbox)
				{
					healthbox.SetActive(false);
				}
			}
		}
	}

	void launchGrenade()
	{
		// Cleared before the raycast, so the armed grenade is used up even if the ray hits
		// nothing.
		grenadeTaken=false;
		ray.origin = gunpos.transform.position;
		ray.direction = gunpos.transform.forward;

		// The aim ray starts at the centre of the main camera's view (viewport 0.5, 0.5), and the
		// cast below reaches at most 200 units.
		ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
		player.animation.Play("Standing_Fire_One_Shot",PlayMode.StopAll);
		if(Physics.Raycast(ray,out hit, 200))
		{
			Debug.DrawLine(gunpos.transform.position, hit.point, Color.blue);
			// The projectile spawns at grenadepos and is turned to face the point the crosshair
			// hit.
			grenadeLauncherEffect = Instantiate(grenadeLauncherPrefab,grenadepos.transform.position,transform.rotation) as GameObject;
			grenadeLauncherEffect.transform.LookAt(hit.point);
			// These tag lookups fill the arrays that playEnemyDeathAnim reads; that method needs
			// them filled first, or it reads null arrays.
			rifleenemies = GameObject.FindGameObjectsWithTag("rifleenemy");
			gunenemies = GameObject.FindGameObjectsWithTag("gunenemy");
			rifleenemies3 = GameObject.FindGameObjectsWithTag("rifleenemy3");
			gunenemies3 = GameObject.FindGameObjectsWithTag("gunenemy3");
			rifleenemies4 = GameObject.FindGameObjectsWithTag("rifleenemy4");
			gunenemies4 = GameObject.FindGameObjectsWithTag("gunenemy4");
		} 
	}

	void checkhit()
	{
		// No shot while dead or after game over, not even a reload.
		if(GameManager.health>0 && !GameManager.isGameOver)
		{
			// With no ammo the press reloads instead of firing. Example: at ammo 1, a new touch's
			// Shoot drops it to 0, so the OnGUI pass in the same frame calls Reload and no ray is
			// cast.
			if(ammo>0)
			{
				ray.origin = gunpos.transform.position;
				ray.direction = gunpos.transform.forward;
				
				// During the reload clip a press does nothing: no sound, flash or raycast.
				if(!player.animation.IsPlaying("Reload_"))
				{	
					player.animation.Play("Standing_Fire_One_Shot",PlayMode.StopAll);
					AudioSource.PlayClipAtPoint(FireSound,cam.transform.position);
					
					muzzleEffect = Instantiate(muzzleFlash, gunpos.transform.position, gunpos.transform.rotation) as GameObject;
					// Each shot creates its own muzzle-flash copy, removed after 0.1 s.
					Destroy(muzzleEffect,0.1f);

					ray=  Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
					if(Physics.Raycast(ray, out hit,200)){
					{
							
							Debug.DrawLine(gunpos.transform.position, hit.point, Color.blue);
							// Headshots kill at once, give 10 points and leave enemyLife
							// unchanged.
							if(hit.collider.tag=="headrifle"){
								GameManager.score += 10;
								audio.PlayOneShot(playerhitenemy);
								bloodEffect = Instantiate(prefebBlood, hit.point, transform.rotation) as GameObject;
								Destroy(bloodEffect,1.2f);
								// The enemy root is taken as exactly six parents above the head
								// collider. That prefab layout is required, or the chain fails.
								locateParent = hit.collider.transform.parent.parent.parent.parent.parent.parent.gameObject;
								// The death clip is chosen by the root's tag and name. Its layer
								// is set before playing, and Destroy is delayed so the clip can
								// run first. A root whose tag or name matches no branch still
								// gives blood and points but no death.
								if(locateParent.tag == "rifleenemy3")
								{
									locateParent.animation["Daying_on_back"].layer = 17;
									locateParent.animation.Play("Daying_on_back",PlayMode.StopAll);
									Destroy(locateParent,1.1f);
								}
								else if(locateParent.tag == "rifleenemy" || locateParent.tag == "rifleenemy2" || locateParent.tag == "heliEnemies")
								{
									if(locateParent.name == "Enemy1a" || locateParent.name == "Enemy1c")
									{
										locateParent.animation["Daying_on_belt"].layer = 14;
										locateParent.animation.Play("Daying_on_belt",PlayMode.StopAll);
										Destroy(locateParent,2.7f);
									}
									else if(locateParent.name == "Enemy1b" || locateParent.name == "Enemy1d")
									{
										locateParent.animation["Daying_on_back"].layer = 15;
										locateParent.animation.Play("Daying_on_back",PlayMode.StopAll);
										Destroy(locateParent,1.1f);
									}
								}
								else if(locateParent.tag == "rifleenemy4")
								{
									locateParent.animation["Daying_lying"].layer = 17;
									locateParent.animation.Play("Daying_lying",PlayMode.StopAll);
									Destroy(locateParent,0.5f);
								}
							}
							if(hit.collider.tag=="headgun"){
								GameManager.score += 10;
								audio.PlayOneShot(playerhitenemy);
								bloodEffect = Instantiate(prefebBlood,hit.point,transform.rotation) as GameObject;
								Destroy(bloodEffect,1.2f);
								locateParent = hit.collider.transform.parent.parent.parent.parent.parent.parent.gameObject;
								if(locateParent.tag == "gunenemy3")
								{
									locateParent.animation["MG_Die_on_back"].layer = 17;
									locateParent.animation.Play("MG_Die_on_back",PlayMode.StopAll);
									Destroy(locateParent,1);
								}
								else if(locateParent.tag == "gunenemy" || locateParent.tag == "gunenemy2" || locateParent.tag == "heliEnemies")
								{
									if(locateParent.name == "gunenemya")
									{
										locateParent.animation["MG_Die_on_back"].layer = 14;
										locateParent.animation.Play("MG_Die_on_back",PlayMode.StopAll);
										Destroy(locateParent,1);
									}
									else if(locateParent.name == "gunenemyb")
									{
										locateParent.animation["MG_Die_on_belt"].layer = 15;
										locateParent.animation.Play("MG_Die_on_belt",PlayMode.StopAll);
										Destroy(locateParent,2.7f);
									}
								}
								else if(locateParent.tag == "gunenemy4")
								{
									locateParent.animation["MG_Die_belly"].layer = 17;
									locateParent.animation.Play("MG_Die_belly",PlayMode.StopAll);
									Destroy(locateParent,0.53f);
								}
							}
							// Only names Enemy1a and Enemy1b get a death clip and 5 points. For
							// any other name the collider is still disabled and enemyLife reset
							// when it reaches 0.
							if(hit.collider.tag == "rifleenemy" || hit.collider.tag == "rifleenemy2")
							{
								hitbool = true;
								audio.PlayOneShot(playerhitenemy);
								bloodEffect = Instantiate(prefebBlood,hit.point,transform.rotation) as GameObject;
								Destroy(bloodEffect,1.2f);
								enemyLife--;
								if(enemyLife == 0)
								{
										// With the collider disabled, later raycasts no longer hit
										// this enemy while its death clip plays.
										hit.collider.enabled = false;
									if(hit.collider.gameObject.name == "Enemy1a")
									{
										hit.collider.gameObject.animation["Daying_on_belt"].layer = 14;
										hit.collider.gameObject.animation.Play("Daying_on_belt",PlayMode.StopAll);
									
										Destroy(hit.collider.gameObject,2.7f);
										GameManager.score += 5;
									}
									else if(hit.collider.gameObject.name == "Enemy1b")
									{
										hit.collider.gameObject.animation["Daying_on_back"].layer = 15;
										hit.collider.gameObject.animation.Play("Daying_on_back",PlayMode.StopAll);
									
										Destroy(hit.collider.gameObject,1.1f);
										GameManager.score += 5;
									}
									enemyLife = 2;
								}
								
							}
							// Enemies tagged heliEnemies die on the first body hit and do not use
							// enemyLife.
							if(hit.collider.tag == "heliEnemies")
							{
								audio.PlayOneShot(playerhitenemy);
								bloodEffect = Instantiate(prefebBlood,hit.point,transform.rotation) as GameObject;
								Destroy(bloodEffect,1.2f);
								if(hit.collider.gameObject.name == "Enemy1a" || hit.collider.gameObject.name == "Enemy1c")
								{
									hit.collider.gameObject.animation["Daying_on_belt"].layer = 14;
									hit.collider.gameObject.animation.Play("Daying_on_belt",PlayMode.StopAll);
									
									Destroy(hit.collider.gameObject,2.7f);
									GameManager.score += 5;
								}
								else if(hit.collider.gameObject.name == "Enemy1b" || hit.collider.gameObject.name == "Enemy1d")
								{
									hit.collider.gameObject.animation["Daying_on_back"].layer = 15;
									hit.collider.gameObject.animation.Play("Daying_on_back",PlayMode.StopAll);

									Destroy(hit.collider.gameObject,1.1f);
									GameManager.score += 5;
								}
								else if(hit.collider.gameObject.name == "gunenemya")
								{
									hit.collider.gameObject.animation["MG_Die_on_back"].layer = 18;
									hit.collider.gameObject.animation.Play("MG_Die_on_back",PlayMode.StopAll);
									Destroy(hit.collider.gameObject,1);
									GameManager.score += 5;
								}
								else if(hit.collider.gameObject.name == "gunenemyb")
								{
									hit.collider.gameObject.animation["MG_Die_on_belt"].layer = 22;
									hit.collider.gameObject.animation.Play("MG_Die_on_belt",PlayMode.StopAll);
									Destroy(hit.collider.gameObject,2.7f);
									GameManager.score += 5;
								}
							}
							if(hit.collider.tag == "rifleenemy3")
							{
								audio.PlayOneShot(playerhitenemy);
								bloodEffect = Instantiate(prefebBlood,hit.point,transform.rotation) as GameObject;
								Destroy(bloodEffect,1.2f);
								enemyLife--;

								if(enemyLife == 0)
								{
									hit.collider.enabled = false;
									hit.collider.gameObject.animation["Daying_on_back"].layer = 16;
									hit.collider.gameObject.animation.Play("Daying_on_back",PlayMode.StopAll);
								
									Destroy(hit.collider.gameObject,1.1f);
									GameManager.score += 5;
									enemyLife = 2;
								}
							}
							if(hit.collider.tag == "rifleenemy4")
							{
								audio.PlayOneShot(playerhitenemy);
								bloodEffect = Instantiate(prefebBlood,hit.point,transform.rotation) as GameObject;
								Destroy(bloodEffect,1.2f);
								enemyLife--;
								if(enemyLife == 0)
								{
									hit.collider.enabled = false;
									hit.collider.gameObject.animation["Daying_lying"].layer = 17;
									hit.collider.gameObject.animation.Play("Daying_lying",PlayMode.StopAll);
									
									Destroy(hit.collider.gameObject,0.5f);
									GameManager.score += 5;
									enemyLife = 2;
								}
							}
							// Surface tags only spawn a short-lived impact effect, and some also
							// play a sound; they cost nothing else.
							if(hit.collider.tag == "box")
							{
								audio.PlayOneShot(bullethitboxSound);
								woodEffect = Instantiate(prefabwood,hit.point, transform.rotation) as GameObject;
								Destroy(woodEffect,0.5f);
							}
							if(hit.collider.tag == "healthbox")
							{
								// Full health of 1000 is at or above the 999 threshold, which
								// stops the blink counter in Update.
								GameManager.health = 1000;
								audio.PlayOneShot(bullethitmetalSound);
								metalEffect = Instantiate(prefabMetal,hit.point, transform.rotation) as GameObject;

								Destroy(metalEffect,0.5f);
								Destroy(hit.collider.gameObject,0.5f);
							}
							if(hit.collider.tag == "Terrain")
							{
								dustEffect = Instantiate(prefabdust, hit.point, transform.rotation) as GameObject;
								Destroy(dustEffect,0.5f);
							}
							if(hit.collider.tag == "concrete")
							{
								concreteEffect = Instantiate(prefabConcrete, hit.point, transform.rotation) as GameObject;
								Destroy(concreteEffect,0.3f);
								audio.PlayOneShot(bullethitstoneSound);
							}
							if(hit.collider.tag == "metal")
							{
								audio.PlayOneShot(bullethitmetalSound);
								metalEffect = Instantiate(prefabMetal,hit.point, transform.rotation) as GameObject;
								Destroy(metalEffect,0.3f);
								smokeEffect = Instantiate(prefabsmoke,hit.point,transform.rotation) as GameObject;
								Destroy(smokeEffect,2);
							}
							// Same two-hit rule as rifle enemies, using the same shared enemyLife;
							// only gunenemya and gunenemyb get a death clip.
							if(hit.collider.tag=="gunenemy" ||hit.collider.tag == "gunenemy2")
							{
								audio.PlayOneShot(playerhitenemy);
								bloodEffect = Instantiate(prefebBlood,hit.point,transform.rotation) as GameObject;
								Destroy(bloodEffect,1.2f);
								enemyLife--;
								if(enemyLife == 0)
								{
									hit.collider.enabled = false;
									if(hit.collider.gameObject.name == "gunenemya")
									{
										hit.collider.gameObject.animation["MG_Die_on_back"].layer = 18;
										hit.collider.gameObject.animation.Play("MG_Die_on_back",PlayMode.StopAll);
										
										Destroy(hit.collider.gameObject,1);
										GameManager.score += 5;
									}
									else if(hit.collider.gameObject.name == "gunenemyb")
									{
										hit.collider.gameObject.animation["MG_Die_on_belt"].layer = 22;
										hit.collider.gameObject.animation.Play("MG_Die_on_belt",PlayMode.StopAll);
										Destroy(hit.collider.gameObject,2.7f);
										GameManager.score += 5;
									}
									enemyLife = 2;
								}
							}
							if(hit.collider.tag == "gunenemy3")
							{
								audio.PlayOneShot(playerhitenemy);
								bloodEffect = Instantiate(prefebBlood,hit.point,transform.rotation) as GameObject;
								Destroy(bloodEffect,1.2f);
								enemyLife--;

								if(enemyLife == 0)
								{
									hit.collider.enabled = false;
									hit.collider.gameObject.animation["MG_Die_on_back"].layer = 19;
									hit.collider.gameObject.animation.Play("MG_Die_on_back",PlayMode.StopAll);
									
									Destroy(hit.collider.gameObject,1);
									GameManager.score += 5;
									enemyLife = 2;
								}
							}
							if(hit.collider.tag == "gunenemy4")
							{
								audio.PlayOneShot(playerhitenemy);
								bloodEffect = Instantiate(prefebBlood,hit.point,transform.rotation) as GameObject;
								Destroy(bloodEffect,1.2f);
								enemyLife--;
								if(enemyLife == 0)
								{
									hit.collider.enabled = false;
									hit.collider.gameObject.animation["MG_Die_belly"].layer = 20;
									hit.collider.gameObject.animation.Play("MG_Die_belly",PlayMode.StopAll);
									Destroy(hit.collider.gameObject,0.53f);
									GameManager.score += 5;
									enemyLife = 2;
								}
							}
					}
				}
			}
			}
			else
			{
				// Firing with an empty magazine reloads it instead.
				Reload();
			}
		}
	}

	/// <summary>
	/// Kills every enemy, across the six tag arrays, that lies within 5 units of hit.point, and
	/// gives 5 points for each one.
	/// </summary>
	void playEnemyDeathAnim()
	{
		for(int i = 0;i<rifleenemies.Length;i++)
		{
			float dis = Vector3.Distance(hit.point,rifleenemies[i].transform.position);
			// Example: an enemy 3 units from the impact dies; one at 6 units is untouched.
			if(dis<5)
			{
				if(rifleenemies[i].gameObject.name == "Enemy1a")
				{
					rifleenemies[i].animation["Daying_on_belt"].layer = 14;
					rifleenemies[i].gameObject.animation.Play("Daying_on_belt",PlayMode.StopAll);
									
					Destroy(rifleenemies[i],2.7f);
				}
				else if(rifleenemies[i].name == "Enemy1b")
				{
					rifleenemies[i].animation["Daying_on_back"].layer = 15;
					rifleenemies[i].animation.Play("Daying_on_back",PlayMode.StopAll);
									
					Destroy(rifleenemies[i],1.1f);
				}
				// Points are added for any enemy in range, even when its name matches neither
				// death clip.
				GameManager.score += 5;
			}
		}
		for(int i = 0;i< gunenemies.Length;i++)
		{
			float dis = Vector3.Distance(hit.point,gunenemies[i].transform.position);
			if(dis<5)
			{
				if(gunenemies[i].gameObject.name == "gunenemya")
				{
					gunenemies[i].gameObject.animation["MG_Die_on_back"].layer = 18;
					gunenemies[i].gameObject.animation.Play("MG_Die_on_back",PlayMode.StopAll);
										
					Destroy(gunenemies[i].gameObject,1);
				}
				else if(gunenemies[i].name == "gunenemyb")
				{
					gunenemies[i].gameObject.animation["MG_Die_on_belt"].layer = 22;
					gunenemies[i].gameObject.animation.Play("MG_Die_on_belt",PlayMode.StopAll);
					Destroy(gunenemies[i].gameObject,2.7f);
				}
				GameManager.score += 5;
			}
		}
		for(int i=0;i<rifleenemies3.Length;i++)
		{
			float dis = Vector3.Distance(hit.point,rifleenemies3[i].transform.position);
			if(dis < 5)
			{
				rifleenemies3[i].gameObject.animation["Daying_on_back"].layer = 16;
				rifleenemies3[i].gameObject.animation.Play("Daying_on_back",PlayMode.StopAll);
								
				Destroy(rifleenemies3[i].gameObject,1.1f);
				GameManager.score += 5;
			}
		}
		for(int i = 0;i<gunenemies3.Length;i++)
		{
			float dis = Vector3.Distance(hit.point,gunenemies3[i].transform.position);
			if(dis < 5)
			{
				gunenemies3[i].gameObject.animation["MG_Die_on_back"].layer = 19;
				gunenemies3[i].gameObject.animation.Play("MG_Die_on_back",PlayMode.StopAll);
								
				Destroy(gunenemies3[i].gameObject,1);
				GameManager.score += 5;
			}
		}
		for(int i = 0;i<rifleenemies4.Length;i++)
		{
			float dis = Vector3.Distance(hit.point,rifleenemies4[i].transform.position);
			if(dis < 5)
			{
				rifleenemies4[i].gameObject.animation["Daying_lying"].layer = 17;
				rifleenemies4[i].gameObject.animation.Play("Daying_lying",PlayMode.StopAll);
								
				Destroy(rifleenemies4[i].gameObject,0.5f);
				GameManager.score += 5;
			}
		}
		for(int i = 0;i<gunenemies4.Length;i++)
		{
			float dis = Vector3.Distance(hit.point,gunenemies4[i].transform.position);
			if(dis < 5)
			{
				gunenemies4[i].gameObject.animation["MG_Die_belly"].layer = 20;
				gunenemies4[i].gameObject.animation.Play("MG_Die_belly",PlayMode.StopAll);
									
				Destroy(gunenemies4[i].gameObject,0.53f);
				GameManager.score += 5;
			}
		}
	}

	void Reload()
	{
		ammo=50;
		// The reload clip's layer is set before playing. checkhit refuses to fire while this clip
		// plays, and Shoot spends no ammo during it.
		player.animation["Reload_"].layer = 8;
		player.animation.Play("Reload_",PlayMode.StopAll);	
		audio.PlayOneShot(ReloadSound);

	}
	void disableMuzzleFlash()
	{
		muzzleFlash.gameObject.SetActive(false);
	}
	/// <summary>
	/// Only spends ammo; the raycast happens in OnGUI through checkhitmul.
	/// </summary>
	void Shoot()
	{
		// Nothing is spent while reloading, and a grenade shot costs no ammo.
		if(!player.animation.IsPlaying("Reload_") && !grenadeTaken)
		{
			ammo --;

		}
	}
}
