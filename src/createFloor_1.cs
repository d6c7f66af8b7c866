/*
 * Spawns floors in a fixed order, floor01 through floor05, one for each trigger tagged top, and
 * then endFloor on every later trigger. A counts the floors spawned and picks the next prefab,
 * while Update moves the spawner itself upward.
 */
using UnityEngine;

public class createFloor_1 : MonoBehaviour {

	public GameObject floor01;
	
	public GameObject floor02;

	public GameObject floor03;

	public GameObject floor04;

	public GameObject floor05;

	public GameObject endFloor;

	private int A;

	void OnTriggerEnter(Collider other) { 


		if (other.tag == "top") {
			
			print("OK");
			switch(A){

			case 0:
				Instantiate(floor01, gameObject.transform.position, floor01.transform.rotation);
				A ++;
			break;
			case 1:
			Instantiate(floor02, gameObject.transform.position, floor02.transform.rotation);
				A ++;
			break;
			case 2:
			Instantiate(floor03, gameObject.transform.position, floor03.transform.rotation);
				A ++;
			break;
			case 3:
			Instantiate(floor04, gameObject.transform.position, floor04.transform.rotation);
				A ++;
			break;
			case 4:
			Instantiate(floor05, gameObject.transform.position, floor05.transform.rotation);
				A ++;
			break;
			default:
			// The default case leaves A at 5, so endFloor repeats on each further trigger.
			Instantiate(endFloor, gameObject.transform.position, endFloor.transform.rotation);
			break;
			}

		}
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Translate moves in local space by default, so the spawner climbs along its own up axis
		// at one unit per second.
		gameObject.transform.Translate (Vector3.up * 1 * Time.deltaTime);

	}
}
