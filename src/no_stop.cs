using UnityEngine;

public class no_stop : MonoBehaviour {

	void OnTriggerEnter(Collider other) { 
		
		if (other.tag == "no_stop") {
			// A y scale of 0 flattens the object while keeping it 3 wide in x and z.
			gameObject.transform.localScale = new Vector3(3.0f,0.0f,3.0f);
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
