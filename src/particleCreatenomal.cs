using UnityEngine;

/// <summary>
/// Destroying again every frame is harmless; the object is removed 2 seconds after its first frame.
/// </summary>
public class particleCreatenomal : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		Destroy(this.gameObject,2);
    }
}
