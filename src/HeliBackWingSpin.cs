using UnityEngine;

[System.Serializable]
public class HeliBackWingSpin : MonoBehaviour {
	public GameObject backFan;
	public float wingsSpeed;

	
	// Use this for initialization
	public HeliBackWingSpin () {
		wingsSpeed = 1000;
	}
	
	// Update is called once per frame
	public void Update () {
		// The fan turns about x only, at wingsSpeed degrees a second.
		backFan.transform.Rotate(wingsSpeed * Time.deltaTime, 0, 0);
	}
}
