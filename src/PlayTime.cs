/*
 * Counts a round down from temp seconds and shows it as minutes:seconds. When time runs out, or
 * gameover is set, it adds Money to MoneyAll, sets loading and loads the Loading scene once.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class PlayTime : MonoBehaviour {

	//倒數計時
	public GameObject timerLabel;

	public float temp=120f;

	string timerText;
	public bool gameover;

	// Use this for initialization
	void Start () {

		gameover = false;
	}
	
	// Update is called once per frame
	void Update () {



		temp -= Time.deltaTime;
		TimeSpan t=TimeSpan.FromSeconds(temp);
		// The format uses only arguments 1 and 2, e.g. 75.4 seconds shows 1:15.
		timerText=string.Format("{1:D1}:{2:D2}",t.Hours,t.Minutes,t.Seconds);
		timerLabel.GetComponent<Text>().text=timerText;
		if(temp<=0){
			gameover=true;
		}
		if(gameover){

			int m=PlayerPrefs.GetInt("Money");

			int k=PlayerPrefs.GetInt("MoneyAll");

			PlayerPrefs.SetInt("MoneyAll",m+k);

			PlayerPrefs.SetInt("loading", 1);
		
			AsyncOperation async = Application.LoadLevelAsync("Loading");

			// Disabling the component stops Update, so the balance is added only once.
			enabled = false;
		}




	}

}
