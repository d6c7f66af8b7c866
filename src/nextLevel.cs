/*
 * The "Next" button clears the score. It loads start_02 once Level reaches 2, or S2 at level 1;
 * below 1 nothing loads.
 */
using UnityEngine;

public class nextLevel : MonoBehaviour {

	void Awake()
	{
		GameObject gameOverAgain = GameObject.Find("Next");
		UIEventListener.Get(gameOverAgain).onClick = ButtonClick;
	}
	
	void ButtonClick(GameObject btn)
	{
		
		publicThing.Score = 0;
		if(publicThing.Level>=2)
		{
			Application.LoadLevel("start_02");
		}else if(publicThing.Level>=1)
		{
			Application.LoadLevel("S2");
		}
        
	}
}
