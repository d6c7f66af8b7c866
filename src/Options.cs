/*
 * Switches between a settings panel and a start panel. Awake hooks each button in btn to
 * ButtonClick, which reacts only to buttons named "setting" and "back".
 */
using UnityEngine;

public class Options : MonoBehaviour {

	public GameObject[] btn;
	public GameObject settingPanel;
	public GameObject startPanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Awake()
	{
	foreach(GameObject g in btn)
			{
				UIEventListener.Get(g).onClick = ButtonClick;
			}
	}

	void ButtonClick(GameObject Btn)
	{
		if(Btn.name=="setting")
		{
			settingPanel.SetActive(true);
			startPanel.SetActive(false);
		}
		else if(Btn.name == "back") 
		{
			settingPanel.SetActive(false);
			startPanel.SetActive(true);
		}
	}
}
