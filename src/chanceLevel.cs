/*
 * Loads a scene every frame according to publicThing.Load: 0 opens start_02, 1 to 3 open S1 to S3,
 * -1 opens GameOver and -2 opens WIN; any other value loads nothing.
 */
using UnityEngine;

public class chanceLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (publicThing.Load == 0) {

			Application.LoadLevel ("start_02");

		} else if (publicThing.Load == 1) {

			Application.LoadLevel ("S1");

		} else if (publicThing.Load == 2) {

			Application.LoadLevel ("S2");

		} else if (publicThing.Load == 3) {

			Application.LoadLevel ("S3");
		} else if( publicThing.Load == -1) {

			Application.LoadLevel ("GameOver");

		} else if (publicThing.Load == -2) {

			Application.LoadLevel ("WIN");
		}
	}
}
