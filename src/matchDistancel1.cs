using UnityEngine;

public class matchDistancel1 : MonoBehaviour {
	
	public GameObject muzzle;
	public GameObject player;
	public GameObject enemy;
	public runningEnemyAI chaseAi; 
	public int distance;
	
	// Use this for initialization
	void Start () {
	chaseAi.enabled=false;
	muzzle.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	// The muzzle and chase AI switch on in range and are never switched off here.
	if(    Vector3.Distance(enemy.transform.position, player.transform.position)<= distance     ){
	muzzle.SetActive(true);
	chaseAi.enabled=true;		
	}
	}
}
