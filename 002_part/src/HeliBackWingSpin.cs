using UnityEngine;

[System.Serializable]
public partial class HeliBackWingSpin : MonoBehaviour {
	public GameObject backFan;
	public float wingsSpeed;

	
	// Use this for initialization
	public HeliBackWingSpin () {
		wingsSpeed = 1000;
	}
	
	// Update is called once per frame
	public void Update () {
		// Only x scales with frame time; y and z turn 180 every frame.
		backFan.transform.Rotate(wingsSpeed * Time.deltaTime, 180, 180);
	}
	
	public void Main() {}
}
