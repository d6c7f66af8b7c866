/*
 * Handles the level-select buttons. A click stores the chosen level number in publicThing.Load and
 * then loads the "Loading" scene asynchronously. Levels 2 and 3 respond only once
 * publicThing.Level has reached that number.
 */
using UnityEngine;

public class choose : MonoBehaviour {

	public GameObject[] btn;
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
		if(Btn.name == "Level_01")
		{
			//开始第一关
			publicThing.Load = 1;
            Application.LoadLevelAsync("Loading");
		}else if(Btn.name == "Level_02")
		{
			// For example, with Level at 1, clicking Level_02 does nothing.
			if(publicThing.Level>=2)
			{
				publicThing.Load = 2;
				Application.LoadLevelAsync("Loading");
			}
		}else if(Btn.name == "Level_03")
		{
			if(publicThing.Level>=3)
			{
				publicThing.Load = 3;
				Application.LoadLevelAsync("Loading");
			}
		}
	}
}
