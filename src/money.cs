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
		int money = PlayerPrefs.GetInt ("Money");
		string none = string.Empty + money;
		this.GetComponent<Text> ().text =none;
		int draeed = PlayerPrefs.GetInt ("NewScore");
		string draend = string.Empty + draeed;
		texts [0].text = draend;
	}
}
