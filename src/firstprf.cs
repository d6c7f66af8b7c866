using UnityEngine;

public class firstprf : MonoBehaviour {

	// Use this for initialization
	void Start () {
	Vector3 myPos = transform.position;
		// This stores the object's y plus 5.7 under "Ypoint", so y 2 stores 7.7.
		PlayerPrefs.SetFloat("Ypoint",myPos.y+5.7f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
