using UnityEngine;

[System.Serializable]
public class HeliAI : MonoBehaviour {
	public Transform target;
	public float verticalDistance;
	public float maxMovementSpeed;
	public bool heliArrival;
	public bool heliEnemiesJumpOut;
	
	// Use this for initialization
	public void Start () {
		heliArrival = true;
		Invoke("EnemiesJumpOut", 11);
		// Ready-to-fly fires at 10 s, one second before passengers jump out at 11 s.
		Invoke ("heliReadyToFly", 10);
		Invoke("ShouldInstantiateHeliEnemy", 5.0f);
	}
	
	// Update is called once per frame
	public void Update () {
		Vector3 direction = target.position - transform.position;
		direction.y -= verticalDistance;
		
		// The step is direction * deltaTime, but never longer than maxMovementSpeed * deltaTime.
		transform.position += Vector3.ClampMagnitude(direction*Time.deltaTime, maxMovementSpeed*Time.deltaTime);
		
	}
	
	public void heliReadyToFly() {
		heliArrival = false;
	}
	
	public void HeliSecondPoint() {
		
	}
	
	public void EnemiesJumpOut() {
		heliEnemiesJumpOut = true;
		
	}
	
	public void ShouldInstantiateHeliEnemy() {
		
	}
}
