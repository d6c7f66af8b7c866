using UnityEngine;

/// <summary>
/// Has no behaviour, so attaching it has no effect.
/// </summary>
public class Fever : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
