/*
 * Flies this helicopter toward target until missileLaunch.RotateHeli is set, then triggers
 * scripted events as it enters named colliders. "Plane" switches CustomCamera to its secondary
 * view and enables missileLaunch on "Rocket". "Plane2" disables the camera follow, shows texture
 * and starts a countdown that loads Scene_02, which the skip button loads at once.
 */
using UnityEngine;

public class HeliMoveAI : MonoBehaviour
{
	public GameObject target;
	public GameObject texture;
	private bool timerStart;

	public GameObject rocket1;

	public GUISkin mySkin;
	public float timer=10;

	private Rect smallskipRect;
	private Rect bigskipRect;

	void Start ()
	{
		// Resets timeScale and RotateHeli, because statics and timeScale survive scene loads.
		Time.timeScale=1;
		timerStart=false;
		missileLaunch.RotateHeli=false;

		smallskipRect = new Rect(Screen.width * 0.8f, Screen.height * 0.8f, Screen.width * 0.09f*157/158, Screen.width * 0.09f*157/158);
		bigskipRect = new Rect(Screen.width * 0.795f, Screen.height * 0.795f, Screen.width * 0.1f*157/158, Screen.width * 0.1f*157/158);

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
	
	void Update ()
	{
		if(!missileLaunch.RotateHeli)
		{
			var vec = target.transform.position - transform.position;
			// Turns at most 2 radians per second toward target and moves at 25 units per second.
			float step = 2 * Time.deltaTime;
			Vector3 newDir = Vector3.RotateTowards(transform.forward, vec, step, 0.0F);
			Debug.DrawRay(transform.position, newDir * 100, Color.blue);
			transform.rotation = Quaternion.LookRotation(newDir);
			transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * 25);
		}
		if(timerStart)
		{
			timer-=Time.deltaTime;
		}
		// timer starts at 10 and only counts down after Plane2, so the scene loads about 5 seconds
		// after that trigger.
		if(timer<=5)
		{
			print("loadLevel");
			Application.LoadLevel("Scene_02");
			timerStart=false;
		}
	}
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.name=="Plane")
		{
			CustomCamera.SecondaryView = true;
			GameObject.Find ("Rocket").GetComponent<missileLaunch>().enabled = true;
		}
		if(collider.gameObject.name=="Plane2")
		{
			GameObject.Find ("Camera").GetComponent<CustomCamera>().enabled = false;
			texture.SetActive(true);
			timerStart=true;
		}
	}

	void OnGUI()
	{
		Rect skipRect;
		skipRect = smallskipRect;
		if (smallskipRect.Contains(Event.current.mousePosition))
		{
			skipRect = bigskipRect;
		}
		if(GUI.Button(skipRect, "", mySkin.customStyles[10]))
		{
			Application.LoadLevel("Scene_02");
		}
	}
}
