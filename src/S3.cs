using UnityEngine;

public class S3 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	// This is checked every frame, so the stage-3 sprite appears as soon as Level reaches 3.
	if(publicThing.Level >= 3)
		{
			UISprite uiSprite = GetComponentInChildren<UISprite>();
			uiSprite.spriteName = "First_Land_Stage03";	
		}
	}
}
