/*
 * Flies the object forward toward an object named "Capsule", and on touching it destroys it, turns
 * on explosion and smoke objects and starts the heli object's descent. Two static flags, shared by
 * every instance and cleared in Start, drive heli in Update: turnheli turns it toward "rotation",
 * then rotateheli switches to RotateHeli, which drifts it toward helidownpos, lowered by
 * verticalDistance, while spinning it.
 */
using UnityEngine;
using HutongGames;
using HutongGames.PlayMaker;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class missileLaunch : MonoBehaviour{
	public float ProjectileSpeed=20;
	GameObject target;
	Transform myTransform;
	GameObject smokeEffect;
	public GameObject smokePrefab; 
	public GameObject explode;
	public GameObject heli;
	public static bool RotateHeli=false;
	public GameObject helidownpos;
	public float verticalDistance; 
	public float maxMovementSpeed; 

	void Awake () {
		myTransform = transform;
	}


		
	GameObject expleffect;
	void Start () {
		GameObject to = GameObject.Find("Capsule");
		myTransform.LookAt(to.transform);
		// Trail time starts at zero and Update sets 0.3, so the trail draws only once the missile
		// moves.
		gameObject.GetComponent<TrailRenderer>().time=0;
		RotateHeli=false;
		turnheli=false;
	}
		
	public GameObject explosion;
	public static bool turnheli;

	void Update (){
		float amountToMove = ProjectileSpeed * Time.deltaTime;	
		gameObject.GetComponent<TrailRenderer>().time=0.3f;
		myTransform.Translate(Vector3.forward * amountToMove);
		if(turnheli){
			Vector3 targetDir = GameObject.Find("rotation").transform.position - heli.transform.position;
			float step = 2f * Time.deltaTime;
			Vector3 newDir = Vector3.RotateTowards(heli.transform.forward, targetDir, step, 10f);
			Debug.DrawRay(heli.transform.position, newDir*100, Color.blue);
			heli.transform.rotation = Quaternion.LookRotation(newDir);
			// This schedules a call on every frame while turnheli holds; rotateheli cancels those
			// still pending.
			Invoke("rotateheli",1);
		}

		if(RotateHeli){
			Vector3 targetDir = helidownpos.transform.position - heli.transform.position;
			targetDir.y -= verticalDistance;
			// The move is capped at maxMovementSpeed. Example: targetDir (10,0,0), maxMovementSpeed 5
			// and deltaTime 0.02 give 0.2 against 0.1, so the move is 0.1.
			heli.transform.position += Vector3.ClampMagnitude(targetDir * Time.deltaTime, maxMovementSpeed * Time.deltaTime);
			heli.transform.Rotate(new Vector3(5,5,0),Space.Self);
		}
	}
	void rotateheli(){
		turnheli=false;
		RotateHeli=true;
		CancelInvoke("rotateheli");
	}

	void OnTriggerEnter(Collider collide){
		if(collide.gameObject.name=="Capsule"){
			print("i hit the heli");
			Destroy(collide.gameObject);
			explosion.SetActive(true);
			smokePrefab.SetActive(true);
			explode.SetActive(true);
			// Setting this skips the turning phase and starts the descent directly.
			RotateHeli=true;
		}
	}
}
