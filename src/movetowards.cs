/*
 * A projectile that moves along its own forward axis every frame and explodes on its first
 * collision. On impact it reads every object carrying one of the seven enemy tags, spawns an
 * explosion copy at its own position, and plays a sound. Each tagged enemy within 5 units of that
 * copy plays a death animation chosen by tag and object name, triggers a hit sound, and is
 * destroyed after a delay. Each of those enemies adds 5 to GameManager.score.
 */
using UnityEngine;

public class movetowards : MonoBehaviour {
	
	/// <summary>
	/// Prefab copied at the moment of impact; the copy's position is the centre for every distance
	/// check below.
	/// </summary>
	public GameObject prefebexplosion;
	private GameObject explosioneffect;
	
	private GameObject[] rifleenemies ;
	private GameObject[] gunenemies;

	private GameObject[] rifleenemies3;
	private GameObject[] gunenemies3;

	private GameObject[] rifleenemies4;
	private GameObject[] gunenemies4;

	private GameObject[] heliEnemies;

	public AudioClip explosionsound;
	public AudioClip playerhitenemy;  
	
	public Camera MainCamera;
	public GameObject motor;
	public GameObject Fan;
	public GameObject gunship;
	private GameObject mot;
	private GameObject fn;
	private GameObject guns;




	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime makes the speed 20 units per second at any frame rate; at 50 fps
		// each frame moves 0.4 units, and Translate works in local space.
		float moveSpeed = 20f * Time.deltaTime;
		transform.Translate(Vector3.forward * moveSpeed);
	}
		
	void OnCollisionEnter(Collision col)
	{
		// Enemy lists are read at the collision, so they hold the enemies alive at the blast.
		rifleenemies = GameObject.FindGameObjectsWithTag("rifleenemy");
		gunenemies = GameObject.FindGameObjectsWithTag("gunenemy");
		
		rifleenemies3 = GameObject.FindGameObjectsWithTag("rifleenemy3");
		gunenemies3 = GameObject.FindGameObjectsWithTag("gunenemy3");
		
		rifleenemies4 = GameObject.FindGameObjectsWithTag("rifleenemy4");
		gunenemies4 = GameObject.FindGameObjectsWithTag("gunenemy4");
		
		heliEnemies = GameObject.FindGameObjectsWithTag("heliEnemies");

		// A trail time of zero makes the trail drop its points. This object or a child must have a
		// TrailRenderer, or this line throws and the rest of the handler never runs.
		gameObject.GetComponentInChildren<TrailRenderer>().time = 0;
		explosioneffect = Instantiate (prefebexplosion, transform.position, transform.rotation) as GameObject;
		// The explosion copy lives 5 seconds, one longer than the projectile.
		Destroy(explosioneffect, 5);
		audio.PlayOneShot(explosionsound);
		// The projectile, with its audio source, lives 4 more seconds, and Update keeps moving it
		// forward meanwhile.
		Destroy (gameObject, 4);

		
		for (int i = 0; i < rifleenemies.Length; i++)
		{
			// The centre was fixed at impact, so later movement of the projectile does not shift
			// the blast; only enemies strictly closer than 5 units are hit.
			float distance = Vector3.Distance(explosioneffect.transform.position, rifleenemies[i].transform.position);
			if (distance < 5f)
			{
				if(rifleenemies[i].gameObject.name == "Enemy1a"){
					// The death clip gets its own layer before Play, and StopAll halts every other
					// clip, so it is the only one running.
					rifleenemies[i].animation["Daying_on_belt"].layer = 14;
					rifleenemies[i].gameObject.animation.Play("Daying_on_belt" , PlayMode.StopAll) ;
					audio.PlayOneShot(playerhitenemy);
					// The delay leaves time for the death animation to play before the enemy is
					// removed.
					Destroy (rifleenemies[i], 2.7f) ;
				}
				else if(rifleenemies[i].name == "Enemy1b"){
					rifleenemies[i].animation["Daying_on_back"].layer = 15 ;
					rifleenemies[i].animation.Play("Daying_on_back" , PlayMode.StopAll);
					audio.PlayOneShot(playerhitenemy);
					Destroy (rifleenemies[i], 1.1f) ;
				}
				// Score is added for every enemy in range, even one whose name fits neither branch
				// and so is not destroyed. Three enemies in range add 15.
				GameManager.score += 5;
			}
		}

		for (int j = 0; j < gunenemies.Length; j++)
		{
			float distance1 = Vector3.Distance(explosioneffect.transform.position, gunenemies[j].transform.position);
			if (distance1 < 5f)
			{
				if(gunenemies[j].gameObject.name == "gunenemya"){
					gunenemies[j].gameObject.animation["MG_Die_on_back"].layer = 18;
					gunenemies[j].gameObject.animation.Play("MG_Die_on_back", PlayMode.StopAll) ;
					audio.PlayOneShot(playerhitenemy);
					Destroy (gunenemies[j].gameObject, 1);
				}
				else if(gunenemies[j].gameObject.name == "gunenemyb"){
					gunenemies[j].gameObject.animation["MG_Die_on_belt"].layer = 22;
					gunenemies[j].gameObject.animation.Play("MG_Die_on_belt", PlayMode.StopAll) ;
					audio.PlayOneShot(playerhitenemy);
					Destroy (gunenemies[j].gameObject, 2.7f);
				}
				GameManager.score += 5;
			}
		}

		//-------***** Level 3 *****-------\\
		
		for (int x = 0; x < rifleenemies3.Length; x++)
		{
			float distance = Vector3.Distance(explosioneffect.transform.position, rifleenemies3[x].transform.position);
			if (distance < 5f)
			{
				rifleenemies3[x].gameObject.animation["Daying_on_back"].layer = 16 ;
				rifleenemies3[x].gameObject.animation.Play("Daying_on_back" , PlayMode.StopAll) ;
				audio.PlayOneShot(playerhitenemy);
				Destroy (rifleenemies3[x].gameObject, 1.1f) ;
				GameManager.score += 5;
			}
		}
		
		for (int z = 0; z < gunenemies3.Length; z++)
		{
			float distance1 = Vector3.Distance(explosioneffect.transform.position, gunenemies3[z].transform.position);
			if (distance1 < 5f)
			{
				gunenemies3[z].gameObject.animation["MG_Die_on_back"].layer = 19;
				gunenemies3[z].gameObject.animation.Play("MG_Die_on_back", PlayMode.StopAll) ;
				audio.PlayOneShot(playerhitenemy);
				Destroy (gunenemies3[z].gameObject, 1);
				GameManager.score += 5;
			}
		}
		
		//-------***** Level 4 *****-------\\
		
		for (int x = 0; x < rifleenemies4.Length; x++)
		{
			float distance = Vector3.Distance(explosioneffect.transform.position, rifleenemies4[x].transform.position);
			if (distance < 5f)
			{
				// Level 4 clips are shorter, so these enemies are removed after only about half a
				// second.
				rifleenemies4[x].gameObject.animation["Daying_lying"].layer = 17 ;
				rifleenemies4[x].gameObject.animation.Play("Daying_lying" , PlayMode.StopAll) ;
				audio.PlayOneShot(playerhitenemy);
				Destroy (rifleenemies4[x].gameObject, 0.5f) ;
				GameManager.score += 5;
			}
		}
		
		for (int y = 0; y < gunenemies4.Length; y++)
			
		{
			float distance1 = Vector3.Distance(explosioneffect.transform.position, gunenemies4[y].transform.position);
			if (distance1 < 5f)
			{
				gunenemies4[y].gameObject.animation["MG_Die_belly"].layer = 20;
				gunenemies4[y].gameObject.animation.Play("MG_Die_belly", PlayMode.StopAll) ;
				audio.PlayOneShot(playerhitenemy);
				Destroy (gunenemies4[y].gameObject, 0.53f);
				GameManager.score += 5;
			}
		}
		
		//-------***** Level 2 *****-------\\
		
		for (int m = 0; m < heliEnemies.Length; m++)
		{
			float distance = Vector3.Distance(explosioneffect.transform.position, heliEnemies[m].transform.position);
			if (distance < 5f)
			{
				// Helicopter enemies reuse the rifle and gun death clips, picked from four name
				// groups.
				if(heliEnemies[m].gameObject.name == "Enemy1a" || heliEnemies[m].gameObject.name == "Enemy1c"){
					heliEnemies[m].animation["Daying_on_belt"].layer = 14;
					heliEnemies[m].gameObject.animation.Play("Daying_on_belt" , PlayMode.StopAll) ;
					// Freezing every position and rotation axis holds the body in place while it
					// dies.
					heliEnemies[m].rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					audio.PlayOneShot(playerhitenemy);
					Destroy (heliEnemies[m], 2.7f) ;
				}
				else if(heliEnemies[m].name == "Enemy1b" || heliEnemies[m].gameObject.name == "Enemy1d"){
					heliEnemies[m].animation["Daying_on_back"].layer = 15 ;
					heliEnemies[m].animation.Play("Daying_on_back" , PlayMode.StopAll);
					heliEnemies[m].rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					audio.PlayOneShot(playerhitenemy);
					Destroy (heliEnemies[m], 1.1f) ;
				}
				else if(heliEnemies[m].gameObject.name == "gunenemya"){
					heliEnemies[m].gameObject.animation["MG_Die_on_back"].layer = 18;
					heliEnemies[m].gameObject.animation.Play("MG_Die_on_back", PlayMode.StopAll) ;
					heliEnemies[m].rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					audio.PlayOneShot(playerhitenemy);
					Destroy (heliEnemies[m].gameObject, 1);
				}
				else if(heliEnemies[m].gameObject.name == "gunenemyb"){
					heliEnemies[m].gameObject.animation["MG_Die_on_belt"].layer = 22;
					heliEnemies[m].gameObject.animation.Play("MG_Die_on_belt", PlayMode.StopAll) ;
					heliEnemies[m].rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					audio.PlayOneShot(playerhitenemy);
					Destroy (heliEnemies[m].gameObject, 2.7f);
				}
				GameManager.score += 5;
			}
		}
		
	}
	
}
