/*
 * Finds the "gameover_again" button by name; clicking it clears Score and Load, then loads the
 * Loading scene.
 */
using UnityEngine;

public class gameOver : MonoBehaviour {

	void Awake()
	{
		GameObject gameOverAgain = GameObject.Find("gameover_again");
		UIEventListener.Get(gameOverAgain).onClick = ButtonClick;
	}
	
	void ButtonClick(GameObject btn)
	{
		
		publicThing.Score = 0;
		publicThing.Load = 0;
        Application.LoadLevelAsync("Loading");
	}
}
