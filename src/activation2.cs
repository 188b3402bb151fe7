/*
 * Keeps the chase AI off at start, shows the muzzle while the standing fire clip plays, and swaps
 * patrol for chase once the player is within distance.
 */
using UnityEngine;

public class activation2 : MonoBehaviour {
	
	public GameObject muzzle;
	public GameObject player;
	public GameObject enemy;
	public int distance;
	public runningEnemyAI chaseAi; 
	public PatrolBehavior patrolling;

	void Start () {
		muzzle.SetActive(false);
		chaseAi.enabled=false;
	}
 
	// Update is called once per frame
	void Update () {
		if(animation.IsPlaying("Fire_standing")){
			muzzle.SetActive(true);
		}
		// Skips the distance check once the player is gone.
		if(player){
		if(    Vector3.Distance(enemy.transform.position, player.transform.position)<= distance     ){
			chaseAi.enabled=true;
			patrolling.enabled=false;
			}
		}
	
	}
}
