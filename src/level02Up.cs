using UnityEngine;

public class level02Up : MonoBehaviour {

	public GameObject A;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	// From Level 2 on, this swaps in the stage-2 sprite and shows A every frame.
	if(publicThing.Level>=2)
		{
			UISprite uiSprite = GetComponentInChildren<UISprite>();
			uiSprite.spriteName = "First_Land_Stage02_M";	
			A.SetActive(true);
		}
	}
}
