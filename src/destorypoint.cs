using UnityEngine;

public class destorypoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// The object removes itself on its first frame and never stays at runtime.
	Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
