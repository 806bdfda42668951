/*
 * Scripts an enemy that, after a delay chosen by its name, walks toward player and triggers a
 * slow-motion second camera when close. Touching "boxtrigger" ends that walk, restores the first
 * camera and schedules EmergeEnemies 8 s later, which enables trigger_blackboxrobbed and starts a
 * walk toward target. Entering trigger_blackboxrobbed sets GameManager.isGameOver.
 */
using UnityEngine;

public class MovingtowardsHeliEnemies : MonoBehaviour {
	public Transform player;
	public Transform target;
	
	public Transform model;
	public GameObject muzzelFlash;
	public GameObject muzzelFlashPosition;
	public float localSpeed = 9;
	
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	float tempspeed;
	
	
	public float attackDist =5;
	bool isAttackAnimationStart;
	
	/// <summary>
	/// Shared by all instances and reset in each Start; it is distinct from the field of the same
	/// name in MovingEnemiesAI.
	/// </summary>
	public static bool movemovingEnemies_Heli = false;
	
	bool movingTowardsHeli;
	bool moveOutOfHeli;
	
	public Camera cam1;
	public Camera cam2;
	
	public GameObject trigger_blackboxrobbed;
	
	void Start()
	{
		
		tempspeed = localSpeed;
		
		movemovingEnemies_Heli = false;
		moveOutOfHeli = false;
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode = WrapMode.Once;
		
		// Enemy1a, gunenemya and Enemy1c start at once, Enemy1b and gunenemyb after 2 s, and
		// Enemy1d after 7 s; any other name never begins the approach.
		if(model.gameObject.name == "Enemy1a" || model.gameObject.name == "gunenemya")
		Invoke("StartMovingTowardsHeli",0);
		
	if(model.gameObject.name == "Enemy1b" || model.gameObject.name == "gunenemyb")
		Invoke("StartMovingTowardsHeli",2);
		
		if(model.gameObject.name == "Enemy1c")
		Invoke("StartMovingTowardsHeli",0);	
		
			if(model.gameObject.name == "Enemy1d")
		Invoke("StartMovingTowardsHeli",7);
		
		
		
	}	
	
	void StartMovingTowardsHeli()
	{
		movingTowardsHeli = true;
	}
	
	
	/// <summary>
	/// Halves timeScale, hands the view to cam2 and disables the player's move2 and firebutton
	/// components and the grenade button.
	/// </summary>
	void SecondCamActive(){
		
		Time.timeScale = 0.5f;
		cam1.GetComponentInChildren<Camera>().enabled = false;
		cam2.gameObject.SetActive(true);
		GameObject.Find("player").GetComponentInChildren<move2>().enabled = false;	
		GameObject.Find("_FireButton").GetComponentInChildren<firebutton>().enabled = false;
		firebutton.showGrenadebtn = false;
	}
	
	/// <summary>
	/// Undoes SecondCamActive except the grenade button, which EmergeEnemies turns back on.
	/// </summary>
	void firstcamactive(){
		print("camera on");
		Time.timeScale = 1f;
		cam1.GetComponentInChildren<Camera>().enabled = true;
		cam2.gameObject.SetActive(false);
		GameObject.Find("player").GetComponentInChildren<move2>().enabled = true;
		GameObject.Find("_FireButton").GetComponentInChildren<firebutton>().enabled = true;
	}
	
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name =="boxtrigger")
		{
			movingTowardsHeli =false;
			model.animation.Play(idleAnim.name, PlayMode.StopAll);
			firstcamactive();
			// Drops any SecondCamActive still queued by the approach, so it cannot override the
			// camera just restored.
			CancelInvoke("SecondCamActive");
			
			if(model.animation.IsPlaying(idleAnim.name)){
				model.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				
			}
			
			Invoke("EmergeEnemies",8);
		}
		// Reaching this trigger ends the game; the trigger is destroyed so it is entered only
		// once.
		if(col.gameObject.name == "trigger_blackboxrobbed")
		{
			GameManager.isGameOver = true;
			Destroy(col.gameObject);
			AdsManager.ShowBanner();
		AdsManager.ShowChartboostInterstitial(); 
		}
	}
	
	void EmergeEnemies()
	{
		trigger_blackboxrobbed.SetActive(true);
		moveOutOfHeli = true;
		firebutton.showGrenadebtn = true;
	}
	
	void Update ()
	{
		if (movemovingEnemies_Heli)
		{
			player = GameObject.Find("Gunship").transform;
			
			
			model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9.0f);
						model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			// Moves toward Gunship at only 0.2 units per second, against 5 in MovingEnemiesAI.
			transform.position = Vector3.MoveTowards(transform.position,GameObject.Find("Gunship").transform.position,0.2f * Time.deltaTime);
		
			print(Vector3.Distance(model.position,GameObject.Find("player").transform.position));
			
			if(Vector3.Distance(model.position,GameObject.Find("player").transform.position)<27)
			{
			model.animation.Play(moveAnim.name);
			}
		
		
		
		
	}
		if(movingTowardsHeli ){
			
			if(model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_belt") ||
			   model.animation.IsPlaying("Daying_squat") || model.animation.IsPlaying("Daying_lying") || model.animation.IsPlaying("MG_Die_belly") || model.animation.IsPlaying("MG_Die_squat"))
			{
				
			   
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				model.animation.Stop(moveAnim.name);
				
			}	
			
			else
			{
				model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (player.position - model.position), Time.deltaTime * 9.0f);
				model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
				// Speed is in model space and scaled by deltaTime, which follows timeScale:
				// localSpeed 9 gives 9 units a second, and 4.5 during the slow-motion cut.
				Vector3 forward = model.TransformDirection(0, 0, localSpeed);
				rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
				model.animation.Play(moveAnim.name,PlayMode.StopAll);
				
			}
			
			// Between 1 and 5 units from player, the camera switch is queued again each frame
			// until the trigger ends the approach.
			if(Vector3.Distance(model.position,player.position)<5 && Vector3.Distance(model.position,player.position) >1 )
			{	print(Vector3.Distance(model.position,player.position));
			Invoke("SecondCamActive",0);
			
			}	
				
		}
		if(moveOutOfHeli){
			
			
			if(model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_belt") ||
			   model.animation.IsPlaying("Daying_squat") || model.animation.IsPlaying("Daying_lying") || model.animation.IsPlaying("MG_Die_belly") || model.animation.IsPlaying("MG_Die_squat"))
			{
				
			   
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				model.animation.Stop(moveAnim.name);
				
			}	
			
			
			else
			{
				
				// This walk steers toward target rather than player, and unfreezes the rigidbody
				// that the trigger froze once the move clip is playing.
				model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (target.position - model.position), Time.deltaTime * 9.0f);
						model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
					Vector3 forward = model.TransformDirection(0, 0, localSpeed);
					rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
					model.animation.Play(moveAnim.name,PlayMode.StopAll);
					
					if(model.animation.IsPlaying(moveAnim.name))
					{
						model.rigidbody.constraints = RigidbodyConstraints.None;
					}
			}
		
	}
}
}	
