/*
 * Drives an enemy that walks toward player until within attackDist, then stops, faces the object
 * named "player" and fires every 0.5 s. Each shot shows a short muzzle flash and, if a ray from
 * 1.3 units above the enemy hits something tagged "Player", takes 0.15 from GameManager.health.
 * While the static movemovingEnemies_Heli flag is set, it instead heads for "Gunship" and plays
 * move or idle by distance to the player. A playing death clip freezes the body and stops moving
 * and firing.
 */
using UnityEngine;

public class MovingEnemiesAI : MonoBehaviour {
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
	float damage = 0.5f;
	
	public float attackDist =5;
	bool isAttackAnimationStart;
	
	public static bool startEnemyPlayerAttack=false;
	/// <summary>
	/// Static, so every instance shares it, and each Start resets it to false.
	/// </summary>
	public static bool movemovingEnemies_Heli;
	
	void Start()
	{
		
		// Saves the configured speed so it can be restored after the attack range sets localSpeed
		// to zero.
		tempspeed = localSpeed;
		movemovingEnemies_Heli = false;
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode = WrapMode.Once;
	}
	
	void Update ()
	{
		if (movemovingEnemies_Heli)
		{
			player = GameObject.Find("Gunship").transform;
			
			
			// A Slerp factor of deltaTime*9 turns gradually toward the target; pitch and roll are
			// then zeroed so the model only yaws.
			model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9.0f);
						model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			transform.position = Vector3.MoveTowards(transform.position,GameObject.Find("Gunship").transform.position,5 * Time.deltaTime);
		
			if(Vector3.Distance(model.position,GameObject.Find("player").transform.position)<27)
			{
			model.animation.Play(moveAnim.name);
			}
			
			if(Vector3.Distance(model.position, GameObject.Find("player").transform.position)>27)
			{
				model.animation.Play(idleAnim.name);
				CancelInvoke("Anim");
				isAttackAnimationStart = false;
			}
			
		}
		
		// Out of range, any death clip playing means the enemy is dying, so it is frozen and move,
		// attack and firing are stopped instead of walking on.
		if (Vector3.Distance(model.position, player.position) > attackDist) {
			
			if(model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("MG_Die_on_back") || model.animation.IsPlaying("MG_Die_on_belt") ||
			   model.animation.IsPlaying("Daying_squat") || model.animation.IsPlaying("Daying_lying") || model.animation.IsPlaying("MG_Die_belly") || model.animation.IsPlaying("MG_Die_squat"))
			{
				
			   
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				model.animation.Stop(moveAnim.name);
				model.animation.Stop(attackAnim.name);
				CancelInvoke("Anim");
			}	
		else
		{
			model.rotation = Quaternion.Slerp (model.rotation, Quaternion.LookRotation (player.position - model.position), Time.deltaTime * 9.0f);
			model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			// Speed is taken in model space, so motion follows the facing just set: at localSpeed
			// 9 and 60 fps that is 0.15 units a frame.
			Vector3 forward = model.TransformDirection(0, 0, localSpeed);
			rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
			model.animation.Play(moveAnim.name);
		}
		}
		// In range, speed drops to zero and Attack runs every frame; leaving range restores
		// tempspeed and moves the attack clip to layer −1.
		if (Vector3.Distance(model.position, player.position) <= attackDist && !movemovingEnemies_Heli) {
			
			
			localSpeed = 0;
			Attack ();
		
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		else {
			
			model.animation[attackAnim.name].layer = -1;
			localSpeed = tempspeed;
		}
		
	}
	
	void idle()
	{
		model.animation.Stop(moveAnim.name);
		model.animation[idleAnim.name].layer = 7;
		model.animation.Play(idleAnim.name);
	}
	void Attack(){
		
		
		target = GameObject.Find("player").transform;
		
		Vector3 targetDir = target.position - transform.position;
    	Quaternion rotation = Quaternion.LookRotation(targetDir * 2.0f);
    	rotation.x = 0;
   		rotation.z = 0;
   		
		transform.rotation = rotation;	
		
		model.animation.Stop(moveAnim.name);
		model.animation.Stop(idleAnim.name);
		model.animation[attackAnim.name].layer = 9;
		model.animation[attackAnim.name].speed = 0.7f;
		model.animation.Play(attackAnim.name);
		
		// isAttackAnimationStart is not cleared here, so each enemy starts the 0.5 s firing
		// repeat once until Update cancels it.
		if(model.animation.IsPlaying(attackAnim.name) && !isAttackAnimationStart)
		{
			InvokeRepeating("Anim",0,0.5f);
			isAttackAnimationStart = true;
		}

		model.animation[attackAnim.name].layer = 1;
		
	}

/// <summary>
/// Runs on the InvokeRepeating started in Attack; the flash object is destroyed after 0.07 s.
/// </summary>
void Anim()
{
 	if(model.animation.IsPlaying(attackAnim.name)){
	GameObject clone = Instantiate(muzzelFlash, muzzelFlashPosition.transform.position, muzzelFlashPosition.transform.rotation) as GameObject;
		Destroy(clone,0.07f);
	
	}
	
	RaycastHit hit;
	// Uses target, which only Attack sets, so this relies on Attack having run first.
	Vector3 targetdir = target.position - transform.position;

	// Damage is dealt only when the camera under "Camera" is enabled, health is at least 0 and the
	// game is neither paused nor over.
	if(GameObject.Find("Camera").GetComponentInChildren<Camera>().enabled && GameManager.health >= 0 && !GameManager.isPause  && !GameManager.isGameOver && Physics.Raycast(transform.position + new Vector3(0,1.3f,0), targetdir, out hit)){
			if(hit.collider.tag == "Player"){
			GameManager.health  -= 0.15f;
			Vector3 incomingVec = hit.point - transform.position;
			Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
			Debug.DrawLine(transform.position, hit.point, Color.red);

			Debug.DrawRay(hit.point, reflectVec, Color.green);
			}
			
		}
	
		
}

	
/// <summary>
/// Stops firing, then picks the death clip by object name and destroys the object after a delay;
/// names other than Enemy1a and Enemy1b only stop firing.
/// </summary>
public void death()
	{
		CancelInvoke("Anim");
		if(gameObject.name == "Enemy1a")
		{
		gameObject.animation["Daying_on_belt"].layer = 14;
		gameObject.animation.Play("Daying_on_belt",PlayMode.StopAll);
		Destroy(gameObject,2.7f);
		}
		
		if(gameObject.name == "Enemy1b")
		{
		gameObject.animation["Daying_on_back"].layer = 15;
		gameObject.animation.Play("Daying_on_back",PlayMode.StopAll);
		Destroy(gameObject,1.1f);
		
		}
		
	}
	void setfalse()
	{
		gameObject.SetActive(false);
	}
    
     
	
}
