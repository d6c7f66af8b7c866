/*
 * Start shows A and hides B only when publicThing.Level is 0; otherwise it hides A. Clicking the
 * object named "Button" hides A and shows B.
 */
using UnityEngine;

public class start : MonoBehaviour {

	public GameObject A;
	public GameObject B;
	// Use this for initialization
	void Start () {
	if(publicThing.Level == 0)
		{
			A.SetActive(true);
			B.SetActive(false);
			
		}else
		{
			A.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Awake()
	{
	GameObject gameOverAgain = GameObject.Find("Button");
		UIEventListener.Get(gameOverAgain).onClick = ButtonClick;
	}
	
	void ButtonClick(GameObject button)
	{
	A.SetActive(false);
			B.SetActive(true);
	}
}
