/*
 * In-game controls. Update copies publicThing.Floor into FloorLabel every frame. ButtonClick
 * pauses or resumes through Time.timeScale, toggles vibration, goes home through the Loading
 * scene, or reloads S1.
 */
using UnityEngine;

public class gameInNgui : MonoBehaviour {

	public GameObject[] btn;
	public GameObject mask;
	public UILabel FloorLabel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	FloorLabel.text = publicThing.Floor+"";
	}
	
	void Awake()
	{
	foreach(GameObject g in btn)
			{
				UIEventListener.Get(g).onClick = ButtonClick;
			}
	}
	
	void ButtonClick(GameObject btn)
	{
		if(btn.name == "stopBtn")
		{
			 print("puase");
			 // A time scale of 0 stops scaled time, and the play button sets it back to 1.
			 Time.timeScale = 0;
			 mask.SetActive(true);
		}
		else if(btn.name == "play")
		{
			 Time.timeScale = 1;
			 mask.SetActive(false);
		}else if(btn.name == "home")
		{
			publicThing.Floor = 0;
			publicThing.Score = 0;
			publicThing.Load = 0;
            Application.LoadLevelAsync("Loading");
		}
		else if(btn.name == "on")
		{
			//开震动
			publicThing.EnableVibrate = true;	
		}
		else if(btn.name == "off")
		{
			//关震动
			publicThing.EnableVibrate = false;
		}else if(btn.name == "restart")
		{
			print("restart");
			Application.LoadLevel("S1");
			// Resets the time scale so the reloaded scene does not start paused.
			Time.timeScale = 1;
		}
	}
}
