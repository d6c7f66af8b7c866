/*
 * Moves the player after a two-second wait, first along world X and then upward once a getUp
 * trigger is touched. Trigger tags decide the rest: stop halts movement, goodBox resumes it and
 * adds floor and score, and box slows the player for three seconds. Monster and NextBox set
 * publicThing.Load and load the Loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class player_Up : MonoBehaviour {

	[SerializeField]
	private bool stop = true;

	[SerializeField]
	private float standardSpeed = 2f;

	[SerializeField]
	private float upSpeed = 3f; 

	[SerializeField]
	private float downSpeed = 1f;

	public static float speedUpTime;
	public static float speedDownTime; 

	private int play;

	public Animator start_run;

	void Start () {
		print ("主角開始動作");
		start_run = GetComponent<Animator>();
		stop = true;
		play = 0;
		StartCoroutine (WaitFloor (2));
	}

	IEnumerator WaitFloor(float time){
		
		yield return new WaitForSeconds(time);
		
		play = 1;
		
		stop = false;
		
	}
	
	// Update is called once per frame
	void Update () {

		speedUpTime -= Time.deltaTime;
		speedDownTime -= Time.deltaTime;

		if(stop){
			return;
		}

		float speed = standardSpeed;

		if(speedUpTime > 0)
		{
			// Mathf.Lerp clamps its t to 0..1, so a t of upSpeed (3) returns the end value: speed
			// becomes upSpeed here and downSpeed in the next branch.
			speed = Mathf.Lerp(standardSpeed, upSpeed, upSpeed);
		}
		else if (speedDownTime > 0)
		{
			speed = Mathf.Lerp(standardSpeed, downSpeed, upSpeed);
		}
		else{
			speed = standardSpeed;
		}


            switch (play){
            case 0:
                start_run.SetTrigger("standby");
                break;
            case 1:
			         print("位移向前");
			         start_run.SetTrigger("run");
                	 gameObject.transform.position += new Vector3(speed * Time.deltaTime, 0.0f, 0.0f);
                     break;
			case 2:
			print("位移向上");
			// This moves in local space, unlike the world-space X step in case 1.
			gameObject.transform.Translate(Vector3.up * speed * Time.deltaTime);
			break;
            }

		}

        void OnTriggerEnter(Collider other) { 

		if (other.tag == "getUp") {
			print("播放往上動畫");
			play = 2;
		}

		if (other.tag == "monster") {
			print ("GameOver");
			// chanceLevel maps Load -1 to the GameOver scene and -2 to WIN.
			publicThing.Load = -1;
			AsyncOperation async = Application.LoadLevelAsync ("Loading");
		}

		if (other.tag == "stop") {
			stop = true;
		}

		if (other.tag == "goodBox") {
			print ("加分");
			stop = false;
			publicThing.Floor += 1;
			// The int cast applies to Time.deltaTime before the multiply, so any frame shorter
			// than a second adds exactly 1000.
			publicThing.Score += 1000-((int)Time.deltaTime*10);
		}

		if (other.tag == "NextBox") {
			print ("Success");
			stop = false;
			publicThing.Score += 1000;
			publicThing.Floor = 0;
			publicThing.Load  = -2;
			AsyncOperation async = Application.LoadLevelAsync ("Loading");
		}

		if (other.tag == "box") {
			print ("bad");
			stop = false;
			// Setting speedUpTime negative cancels any boost, so the three-second slowdown takes
			// effect at once.
			speedUpTime = -1f;
			speedDownTime = 3;
		}
	}
}
