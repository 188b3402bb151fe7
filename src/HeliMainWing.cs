using UnityEngine;

[System.Serializable]
public class HeliMainWing : MonoBehaviour {
	public GameObject topfan;
	public float wingsSpeed;


	
	// Use this for initialization
	public HeliMainWing () {
		wingsSpeed =1000;
	}
	// Update is called once per frame
	public void Update () {
		// Spins about local z at wingsSpeed degrees per second, independent of frame rate.
		topfan.transform.Rotate(0, 0, wingsSpeed * Time.deltaTime);
	}
}
