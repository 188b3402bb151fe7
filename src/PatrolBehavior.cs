using UnityEngine;

public class PatrolBehavior : MonoBehaviour {
	
	public Transform[] patrolPoints;
	public float speed = 2.0f;
	private int current;
	
	// Update is called once per frame
	void Update () {
	// Walks toward the current point at speed units a second, then on to the next one, round and round.
	Vector3 toPoint = patrolPoints[current].position - transform.position;
	transform.position += Vector3.ClampMagnitude(toPoint, speed*Time.deltaTime);
	if(toPoint.magnitude <= speed*Time.deltaTime){
	current = (current+1) % patrolPoints.Length;
	}
	}
}
