/*
 * Steps through enemyCollection one group at a time, judging each group by how many
 * CapsuleColliders its active children still have; a group at exactly four shows its matching
 * subpart and hides trigger_blackbox.
 */
using UnityEngine;

public class enemiesActive : MonoBehaviour {

public GameObject player;
	public static bool hidehealthbox=false;

	public int EnemyCollectionActive;
	public GameObject[] enemyCollection;
public GameObject[] enemyCollectionsubpart;
	public GameObject trigger_blackbox;

	public GameObject healthbox;

	public float timer=50f;

	// Use this for initialization
	void Start () {
	hidehealthbox=false;	
	}

	// Update is called once per frame
	void Update () {
		timer -=Time.deltaTime;
		if(EnemyCollectionActive<=3)
		{

		// GetComponentsInChildren skips inactive children, so only active colliders count;
		// destroyed groups compare equal to null and are skipped.
		if(enemyCollection[0]!= null && enemyCollection[0].GetComponentsInChildren<CapsuleCollider>().Length == 4 )
		{

			enemyCollectionsubpart[0].SetActive(true);
			trigger_blackbox.SetActive(false);
		}
		
		if(enemyCollection[1] != null && enemyCollection[1].GetComponentsInChildren<CapsuleCollider>().Length == 4)
		{
			enemyCollectionsubpart[1].SetActive(true);
			trigger_blackbox.SetActive(false);
		}
		if(enemyCollection[2]!= null && enemyCollection[2].GetComponentsInChildren<CapsuleCollider>().Length == 4)
		{
			enemyCollectionsubpart[2].SetActive(true);
			trigger_blackbox.SetActive(false);
		}
		if(enemyCollection[3]!= null && enemyCollection[3].GetComponentsInChildren<CapsuleCollider>().Length == 4)
		{
			enemyCollectionsubpart[3].SetActive(true);
			trigger_blackbox.SetActive(false);
			hidehealthbox=true;
		}
		
		else if(enemyCollection[EnemyCollectionActive].GetComponentsInChildren<CapsuleCollider>().Length == 0 && enemyCollection[EnemyCollectionActive].activeSelf)
		{
			// This branch binds only to group 3's check: when the current group has no colliders
			// left it is destroyed and the next shown, so an empty group 1 makes group 2 active.
			Destroy(enemyCollection[EnemyCollectionActive]);
			EnemyCollectionActive+=1;
			enemyCollection[EnemyCollectionActive].SetActive(true);
			trigger_blackbox.SetActive(false);
		}
		}

	}
}
