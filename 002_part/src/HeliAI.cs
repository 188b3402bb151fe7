using UnityEngine;

[System.Serializable]
public partial class HeliAI : MonoBehaviour {
	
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
		
		// Vector3.Min picks the smaller value per axis, not the shorter vector.
		transform.position += Vector3.Min(direction*Time.deltaTime, direction.normalized*maxMovementSpeed*Time.deltaTime);
		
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
	
	public void Main() {}
}
