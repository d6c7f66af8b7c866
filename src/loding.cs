/*
 * Waits three seconds, then loads at most one scene chosen by the "loading" key: 0 reloads the
 * stage recorded in SceneA (0 to 2 for S4 to S6), 1 and 2 load fixed scenes, and 4 picks a stage
 * from the best score HScore. ok is set whether or not anything loaded, so the choice is made only
 * once.
 */
using UnityEngine;

public class loding : MonoBehaviour {
	public float times;
	public bool ok;
	// Use this for initialization
	void Start () {
		times = 0f;
		ok = false;
    }
	
	// Update is called once per frame
	void Update () {
		if (!ok) {
			times += Time.deltaTime;
			if (times > 3) {
				if (PlayerPrefs.GetInt("loading")==0){
					if (PlayerPrefs.GetInt ("SceneA") == 0) {
						Application.LoadLevelAsync ("S4");
					}
					if (PlayerPrefs.GetInt ("SceneA") == 1) {
						Application.LoadLevelAsync ("S5");
					}
					if (PlayerPrefs.GetInt ("SceneA") == 2) {
						Application.LoadLevelAsync ("S6");
					}
                }
				if (PlayerPrefs.GetInt ("loading") == 1) {
					Application.LoadLevelAsync ("END_new_0403");
				}
				if (PlayerPrefs.GetInt ("loading") == 2) {
					Application.LoadLevelAsync ("5startUI_0405");
				}
				if (PlayerPrefs.GetInt ("loading") == 4) {
                   
					// Random.Range with integers excludes the maximum, so 80000 to 149999 draws 0
					// or 1 (S4 or S5) and 150000 and up draws 0 to 2; the chosen stage is saved to
					// SceneA so that loading 0 replays it.
					if (PlayerPrefs.GetInt("HScore")>=80000 && PlayerPrefs.GetInt("HScore") < 150000) {
						int a = Random.Range (0, 2);
						print (a);
						if (a == 0) {
							Application.LoadLevelAsync ("S4");
							PlayerPrefs.SetInt ("SceneA", 0);
						}
						if (a >= 1) {
							Application.LoadLevelAsync ("S5");
							PlayerPrefs.SetInt ("SceneA", 1);
						}
                    }
					if (PlayerPrefs.GetInt("HScore")>=150000) {
						int a = Random.Range (0, 3);
						print (a);
						if (a == 0) {
							Application.LoadLevelAsync ("S4");
							PlayerPrefs.SetInt ("SceneA", 0);
						}
						if (a == 1) {
							Application.LoadLevelAsync ("S5");
							PlayerPrefs.SetInt ("SceneA", 1);
						}
						if (a >= 2) {
							Application.LoadLevelAsync ("S6");
							PlayerPrefs.SetInt ("SceneA", 2);
						}
					}
					if (PlayerPrefs.GetInt("HScore")<80000) {
						Application.LoadLevelAsync ("S4");
						PlayerPrefs.SetInt ("SceneA", 0);
					}
                }

                times = 0;
				ok = true;
			}

		}
	
	}
}
