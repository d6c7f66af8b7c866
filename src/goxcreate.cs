/*
 * Stacks boxes: each time a trigger tagged drop or angerDrop enters, the object moves up and a box
 * from the box array is placed or spawned above it, with A as the index of the next box. After a
 * drop, Update waits 0.2 seconds before moving box[A] and advancing A. Update also wraps A back to
 * 0 at 11, or at 6 depending on the faver key, and writes PlayerPrefs flags when A reaches 8 and
 * 11.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class goxcreate : MonoBehaviour {

	public Slider Slider;

	public bool co;

	public GameObject[] box;

	public int A;

	public bool spriteF;

	private Vector3 positionl;

	private Vector3 positionl2;

	private Vector3 positionl3;

	private Vector3 positionl4;

	private Vector3 positionthis;

	private bool creates;

	private float createTime;

	void Start(){
		int faver = PlayerPrefs.GetInt("faver");
		// faver is read and then reset to 0, so at A == 6 Update wraps A to 0 unless faver has
		// since been set to 1.
		PlayerPrefs.SetInt("faver", 0);
		print(faver);
		A = 2;
		Vector3 position3 = transform.position;
		position3.y += 10f;
		
		Instantiate (box [1], position3, box[1].transform.rotation);
	}


	// Update is called once per frame
	void Update () {


		 int faver = PlayerPrefs.GetInt("faver");



		 if (creates) {
		 	createTime += Time.deltaTime;
			// The 0.2 s delay runs only after a drop trigger has set creates; the reset below lets
			// the next drop start a new count.
			if (createTime > 0.2f) {

				if(A == 0){
					if(!spriteF){
						box[0].transform.position = positionl3; 
					}

					if(spriteF){
						box[0].transform.position = positionl3; 
						spriteF = false;
					}
				}else 
				box [A].transform.position = positionl2;
				A++;
				creates = false;
				createTime = 0;
			}
		}
		if(A == 6){
			if (faver == 0) {
				A = 0;
			}
			if (faver == 1) {
				A = 7;
			}
		}

		if(A == 8){
			PlayerPrefs.SetInt("SkillPlay",1);
		}

		if (A == 11) {
			PlayerPrefs.SetInt("New2",1);
			PlayerPrefs.SetInt("faver",0);
			spriteF = true;
			A = 0;
		}

	}

	void OnTriggerEnter(Collider other) { 

		if (other.tag == "drop") {
			positionl = transform.position;
			positionl.y += 5.7f;
			transform.position = positionl;
			positionl2 = transform.position;
			positionl2.y += 10f;
			positionl3 = transform.position;
			positionl3.y += 0.5f;
			positionl4 = transform.position;
			// positionl3 gets both 0.5 and 1.5 added, so it ends 2 units above the raised
			// position, while positionl2 is 10 above it.
			positionl3.y += 1.5f;
			creates = true;
		}

		if (other.tag == "angerDrop") {

			Vector3 positions = transform.position;
			positions.y += 1.225f;
			transform.position = positions;

			Vector3 position3 = transform.position;
			position3.y += 10f;

			Vector3 position4 = transform.position;
			position4.y += 0.5f;

			// At A == 7, box[8] is spawned just 0.5 above instead of box[A] at 10 above; either
			// way A then advances.
			if(A == 7){
			Instantiate (box [8], position4, box[8].transform.rotation);
			}else 
			Instantiate (box [A], position3, box[A].transform.rotation);
			A++;

		}
	}
}
