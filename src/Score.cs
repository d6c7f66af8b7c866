/*
 * Copies the shared static score into a UI label every frame.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public UILabel ScoreLabel;

	void Start () {
	
	}

	void Update () {
		ScoreLabel.text = publicThing.Score.ToString ();
	}
}
