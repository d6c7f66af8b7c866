/*
 * Spawns floor pieces at this object's position each time a trigger tagged top enters. It picks
 * one of three prefabs at random for the first thirty pieces and endFloor after that.
 */
using System;
using UnityEngine;

public class createFloor : MonoBehaviour {

	public GameObject floor01;
	
	public GameObject floor02;

	public GameObject floor03;

	public GameObject endFloor;

	private int A;

	int i;

	void OnTriggerEnter(Collider other) { 

		if (other.tag == "top") {
			print("OK");
			if (A <= 29) {
				// The int overload excludes 7, so i is 2 to 6: floor01 comes on 2, floor02 on 3 or
				// 5, and floor03 on 4 or 6.
				i = UnityEngine.Random.Range (2, 7);
			} else {
				i = 1;
			}
			if (i == 2 && A <= 29 || i == 7 && A <= 29) {

				Instantiate (floor01, gameObject.transform.position, floor01.transform.rotation);
				A++;

			} else if (i == 3 && A <= 29 || i == 5 && A <= 29) {

				Instantiate (floor02, gameObject.transform.position, floor02.transform.rotation);
				A++;
			} else if (i == 4 && A <= 29 || i == 6 && A <= 29) {

				Instantiate (floor03, gameObject.transform.position, floor03.transform.rotation);
				A++;

			} else if (i == 1 && A >= 30) {

				// A is not incremented here, so every later top trigger spawns another endFloor.
				Instantiate (endFloor, gameObject.transform.position, endFloor.transform.rotation);
			}

		}
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
