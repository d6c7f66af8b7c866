using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Money on this Text and NewScore on texts[0], refreshed every frame.
/// </summary>
public class money : MonoBehaviour {
	public Text[]texts;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update ()
	{
		this.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Money").ToString ();
		texts [0].text = PlayerPrefs.GetInt ("NewScore").ToString ();
	}
}
