/*
 * Moves a chasing monster straight up after a start delay, with its speed set by its distance to
 * the player and by the shared static buff and debuff timers. It spins rota[0] around itself.
 * While the player is near, it shows the shine object and sets boxControl.monsterCome. On touching
 * the Player tag it stops and sets the PlayTime gameover flag.
 */
using UnityEngine;
using System.Collections;

public class monster_up : MonoBehaviour {
	[SerializeField]
	private bool stop = true;

	[SerializeField]
	public float standardSpeed = 2.5f;

	[SerializeField]
	private float buffSpeed = 3f; 

	[SerializeField]
	private float debuffSpeed = 1f;

	public static float speedUpTime;
	public static float speedDownTime; 

	public GameObject badBox;

	public Animator anim;

	boxControl boxcon;
    public GameObject boxon;
	
	public int floor;

	private int monster;

	public int MonsterStartTime;

	public float distance;

	public GameObject player;

	public bool stops;

	public GameObject shine;

    private PlayTime over;

    public GameObject overtime;

	public GameObject[] rota;

	void Start () {

		anim = GetComponent<Animator>();
		boxcon = boxon.gameObject.GetComponent<boxControl> ();
		over = overtime.gameObject.GetComponent<PlayTime>();
		anim.SetTrigger ("run");


		stop = true;
		// stop stays true until WaitFloor has waited MonsterStartTime seconds, so until then
		// Update only rotates, measures distance and counts the timers down.
		StartCoroutine (WaitFloor (MonsterStartTime));
		distance = 0;
		stops = false;

	}
	
	IEnumerator WaitFloor(float time){
		
		yield return new WaitForSeconds(time);

		monster = 1;
		
		stop = false;
	}

	void Update () {

		rota [0].transform.RotateAround (new Vector3(transform.position.x, transform.position.y, transform.position.z), new Vector3 (0, 1, 0), 60f * Time.deltaTime);

		if (stops == false) {

			distance = Vector3.Distance (gameObject.transform.position, player.transform.position);

			// The checks overlap: above 25 the speed is 150; between 15 and 25 the first check
			// sets 150 and the second resets it to 2.5; below 15 it is 2.5 with shine on; at
			// exactly 15 only the speed is set.
			if (distance > 15) {
				standardSpeed = 150f;
				shine.SetActive(false);
				boxcon.monsterCome = false;
			}
            if (distance < 25)
            {
                standardSpeed = 2.5f;
            }
            if (distance < 15) {
				shine.SetActive(true);
				boxcon.monsterCome = true;
			}
		}
		print (distance);

		// The timers are static, so all monster_up instances share them, and they keep falling
		// while stopped; speedUpTime wins over speedDownTime when both are positive.
		speedUpTime -= Time.deltaTime;
		speedDownTime -= Time.deltaTime;

		if(stop){
			return;
		}

		float speed = standardSpeed;

		if(speedUpTime > 0)
		{
			speed = buffSpeed;
		}
		else if (speedDownTime > 0)
		{
			speed = debuffSpeed;
		}

		gameObject.transform.position += new Vector3 (0f, speed * Time.deltaTime,0f);
	}
    
	void OnTriggerEnter(Collider other) { 

			if (other.tag == "Player") {
            	stop = true;
            	over.gameover=true;
				
            }

		if (other.tag == "getUp") {
			print("monster_up");
			anim.SetTrigger ("climb");
			monster = 2;
		}
		
	}
}
