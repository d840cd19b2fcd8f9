using UnityEngine;

public class HelliRotor : MonoBehaviour {

	// Use this for initialization
	public	float rotationsPerMinute;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
			// 6 degrees times rpm per second makes rpm full turns a minute, for example 60 rpm
			// means 360 degrees a second.
			transform.Rotate(new Vector3(0,6.0f * rotationsPerMinute * Time.deltaTime,0));
		
	
	}
}
