/*
 * Drives a stationary enemy that turns to face the player and shoots by raycast once the player is
 * close. Each frame Update calls Attack when the model is within attackDist of the player, and,
 * within enemyActivationDistance measured between two marker transforms, keeps the model turned
 * toward the player and swaps between the idle and attack clips. Attack schedules Anim with
 * InvokeRepeating to spawn brief muzzle flashes while the attack clip plays, and a hit or death
 * clip cancels that schedule. The public death method picks a dying clip by object name and
 * destroys the object after it.
 */
using UnityEngine;

public class StaticTopEnemyAI: MonoBehaviour{
	public AnimationClip idleAnim ;     
	public AnimationClip attackAnim;
	public AnimationClip moveAnim;
	public Transform player ;
	public Transform model;
	private  float localSpeed = 5f ;
	public float attackDist = 5f ;
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
	/// <summary>
	/// Static, so one activation distance is shared by every instance of this script.
	/// </summary>
	public static int  enemyActivationDistance = 60;
	private float tempspeed;
	private float time;


	public bool startAttack;
	private bool isAttackAnimationStart;
	public GameObject  muzzelFlash ;
	public GameObject  muzzelFlashPosition ;
	
	public static float currentHealth;

	private float ydec;

	public GameObject muzzleEffect;

	public static bool startenemyplayerAttack;
	public static bool movestaticEnemies_Heli;




	
	
	void  Start(){
		// These flags are static, so each instance's Start resets them for all enemies.
		startenemyplayerAttack = false;
		movestaticEnemies_Heli = false;
		this.player = GameObject.FindGameObjectWithTag("Player").transform;
		// Keeps the starting speed so Update can restore localSpeed after an attack sets it to
		// zero.
		this.tempspeed = this.localSpeed;
		
		if(!_me)_me = this.transform;
		// ClampForever holds the attack clip on its last frame rather than ending it, so IsPlaying
		// on it stays true until it is stopped; idle loops instead.
		this.model.animation[this.attackAnim.name].wrapMode = WrapMode.ClampForever;
		this.model.animation[this.idleAnim.name].wrapMode = WrapMode.Loop;
	
	}

	void  Update  (){								

	
		
		//distance b/ player&enemy for attack
		if(Vector3.Distance(this.model.position, this.player.position)<=this.attackDist) {
			// Runs whenever the model is in range, independent of the activation check below.
			Attack();
		}
	
		
		// Activation uses the two marker transforms, not the model, so it can differ from the
		// attack check above.
		if(Vector3.Distance(playerForDist.position,enemyForDist.position)<=enemyActivationDistance)  {
			
			
			if (!this.model.animation.IsPlaying("Daying_on_belt") || 
			    !this.model.animation.IsPlaying("Daying_on_back")  || 
			    !this.model.animation.IsPlaying("MG_Die_on_back") || 
			    !this.model.animation.IsPlaying("MG_Die_on_belt") ||
			    !this.model.animation.IsPlaying("Daying_squat") ||
			    !this.model.animation.IsPlaying("Daying_lying")
			    )
			{
				// Turns toward the player only when none of the six death clips is playing, so a
				// dying enemy keeps its pose.
				if (!(this.model.animation.IsPlaying("Daying_on_belt") || 
				    this.model.animation.IsPlaying("Daying_on_back") || 
				    this.model.animation.IsPlaying("MG_Die_on_back") || 
				    this.model.animation.IsPlaying("MG_Die_on_belt") ||
				    this.model.animation.IsPlaying("Daying_squat") ||
				    this.model.animation.IsPlaying("Daying_lying")
				    )) 
				{
					// The Slerp factor is deltaTime*9; at 60 fps that is 0.15, so about 15% of the
					// remaining angle closes each frame.
					this.model.rotation = Quaternion.Slerp(this.model.rotation,Quaternion.LookRotation(this.player.position-this.model.position),Time.deltaTime * 9);
				}
			}

			// Zeroing pitch and roll keeps the model upright and turning only around Y when the
			// player stands higher or lower.
			this.model.eulerAngles = new Vector3(0, this.model.eulerAngles.y,0);
		
			if(Vector3.Distance(this._me.position, this.player.position)>this.attackDist) {
				if (!this.model.animation.IsPlaying("Daying_on_belt") && !this.model.animation.IsPlaying("Daying_on_back") 
				    && !this.model.animation.IsPlaying("MG_Die_on_back") 
				    && !this.model.animation.IsPlaying("MG_Die_on_belt")
				    && !this.model.animation.IsPlaying("Daying_squat")
				    && !this.model.animation.IsPlaying("Daying_lying")
				    )
				{
					this.model.animation.Stop(this.attackAnim.name);
					this.model.animation.Play(this.idleAnim.name);
					localSpeed = tempspeed;
					this.model.rotation = Quaternion.Slerp(this.model.rotation,Quaternion.LookRotation(this.player.position-this.model.position),Time.deltaTime * 9);
					
					this.model.eulerAngles = new Vector3(0, this.model.eulerAngles.y,0);
				}
			}
			else if(startAttack) {
				
				localSpeed = 0f;		
				
      			// If a death clip started during an attack, the clamped attack clip is stopped so
      			// it cannot keep overriding it.
      			if (this.model.animation.IsPlaying("Daying_on_belt") || 
				    this.model.animation.IsPlaying("Daying_on_back") || 
				    this.model.animation.IsPlaying("MG_Die_on_back") || 
				    this.model.animation.IsPlaying("MG_Die_on_belt") ||
				    this.model.animation.IsPlaying("Daying_squat") ||
				    this.model.animation.IsPlaying("Daying_lying")
				    ) 
				{
					this.model.animation.Stop(this.attackAnim.name);				    
				}
				
			} else {
				
				
				// Layer -1 puts the attack clip below other clips; Attack raises it back to 1 on
				// its next call.
				this.model.animation[this.attackAnim.name].layer = -1;
				this.localSpeed = this.tempspeed;
				
			}
		}
		else{
			
			
		}
		
	}
	
	/// <summary>
	/// Called every 0.5 s by InvokeRepeating; spawns a flash at the muzzle point only while the
	/// attack clip plays and removes it after 0.07 s.
	/// </summary>
	void  Anim  (){
		
		if(this.model.animation.IsPlaying(this.attackAnim.name)) {
			this.muzzleEffect =  Instantiate(this.muzzelFlash, muzzelFlashPosition.transform.position, muzzelFlashPosition.transform.rotation) as GameObject;
			Destroy(this.muzzleEffect, 0.07f);
		}
	}
	
	void  Attack  (){
		
		
		// While a hit or death clip plays, firing stops: Anim is cancelled and the flag cleared so
		// the next attack schedules it again.
		if (this.model.animation.IsPlaying("Daying_on_belt") || 
		    this.model.animation.IsPlaying("Daying_on_back") || 
		    this.model.animation.IsPlaying("MG_Die_on_back") || 
		    this.model.animation.IsPlaying("hit1")
		    || this.model.animation.IsPlaying("Daying_squat")
		    || this.model.animation.IsPlaying("Daying_lying")
		    )
		{
			CancelInvoke("Anim");
			this.isAttackAnimationStart = false;
			return;
		}
		
		//Aim at enemy before shooting.	raycast
		Vector3 fwd = this.player.position - this.transform.position;
		
		
		// Fires only while the object named Camera has an enabled child camera, health is not
		// negative, and the game is neither paused nor over.
		if(GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled ==true && GameManager.health >= 0 && GameManager.isPause==false && GameManager.isGameOver == false) {

			print ("good to see u");
		
			RaycastHit hit;
			// Only the first collider hit counts: a Player tag removes 0.15 health per call, so 60
			// calls a second drain 9 per second; any other hit clears startAttack.
			if (Physics.Raycast (transform.position + new Vector3 (0f, 1.3f, 0f), fwd, out hit)) {
				
				if (hit.collider.tag == "Player") {			
					GameManager.health -= 0.15f;
					startAttack = true;
				} else {
				
					startAttack = false;
				}

				Debug.DrawLine (this.transform.position, hit.point, Color.red);
				var reflexionVector = Vector3.Reflect ((hit.point - transform.position), hit.normal);
				Debug.DrawRay (hit.point, reflexionVector, Color.green);
			}
			
			
			this.model.animation[this.attackAnim.name].speed = 0.7f;
			
			this.model.animation.Play(this.attackAnim.name);
			// The flag is cleared only when a hit or death clip cancels Anim, so Anim is scheduled
			// once per attack.
			if(this.model.animation.IsPlaying(this.attackAnim.name) && !this.isAttackAnimationStart) {
				
				this.InvokeRepeating("Anim", 0f,0.5f);
				this.isAttackAnimationStart = true;
				
			}
		}
		// Set on every call, even when firing is blocked, so the attack clip sits above the
		// default layer 0.
		this.model.animation[this.attackAnim.name].layer = 1;
		if(this.model.animation.IsPlaying("hit1")){
		
		}

		// Turning runs after the firing check so the enemy keeps tracking the player even when it
		// cannot shoot.
		this.model.rotation = Quaternion.Slerp(this.model.rotation,Quaternion.LookRotation(this.player.position-this.model.position),Time.deltaTime * 9);

		this.model.eulerAngles = new Vector3(0, this.model.eulerAngles.y,0);

	}

	/// <summary>
	/// Uses this object's own Animation component; layers 14 and 15 put each death clip above the
	/// attack layer, and PlayMode.StopAll stops every other clip. Names other than Enemy1a and
	/// Enemy1b get no death clip.
	/// </summary>
	public void death() 
	{
		if (this.gameObject.animation.IsPlaying("Daying_on_belt") || 
		    this.gameObject.animation.IsPlaying("Daying_on_back"))
		{
			// Anim is cancelled here only if a death clip is already playing when death is called.
			CancelInvoke ("Anim");
		}
		
		if (this.gameObject.name == "Enemy1a") {
			this.gameObject.animation ["Daying_on_belt"].layer = 14;
			this.gameObject.animation.Play ("Daying_on_belt", PlayMode.StopAll);
			
			Destroy (this.gameObject, 2.7f);
		}
		
		if (this.gameObject.name == "Enemy1b") {
			this.gameObject.animation ["Daying_on_back"].layer = 15;
			
			this.gameObject.animation.Play ("Daying_on_back", PlayMode.StopAll);
			
			Destroy (this.gameObject, 1.1f);
		}
	}
	
	private void  setfalse  (){
		
		this.gameObject.SetActive(false);
	}

}
