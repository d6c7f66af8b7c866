/*
 * Runs a character through a level. Update waits two seconds before starting, runs timers for a
 * monster freeze, a speed boost and a fever phase, then moves the character according to play.
 * OnTriggerEnter reads the tag of each collider entered and sets the state those timers and moves
 * read: play, stop, timeup, timeMonster, the slider, the box controller, and scores in PlayerPrefs
 * and publicThing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
public class Player : MonoBehaviour {
	public int play;
	public float timeLimet = 10.0f;//狂熱持續時間
	public int addscore = 100;//分數
	public Animation anim;
	public Animator start_run;
	public float SpeedAdds = 10.0f;
	public float SpeedUptiem = 3.0f;
	public Slider Slider;//累積量表
	public float monsterStopTime = 2.0f;//魔物停止時間
	/// <summary>
	/// Static, so these are shared by every Player; each frame they count down, and a positive
	/// value picks a faster or slower speed.
	/// </summary>
	public static float speedUpTime;
	public static float speedDownTime;
	[SerializeField]
	public bool stop = true;
	[SerializeField]
	public float standardSpeed = 2.0f;
	[SerializeField]
	private float upSpeed   =  3.0f;
	[SerializeField]
	private float downSpeed = 1.0f;
	private boxControl boxcon;
	public GameObject boxcont;//場景地雷控制器
	private int mod;//暫存
	public float fevertime;//計算狂熱時間
	public bool timeup;//狂奔計算
	public float speedcount;//狂奔秒數
	public GameObject monsters;//判斷魔物
	public monster_up monster;//控制魔物
	public float monsterspeedcount;//魔物停止計時
	public float monsterspeedcountSp;//判斷炸彈魔物
	public bool timeMonster;//魔物啟動判斷
	public bool timeMonsterSprite;//魔物啟動判斷
	public float stoptimes;//計數
	public bool run;//判斷啟動
	private bool moves;//暫存
	void Start () {
		print ("主角開始動作");
		stoptimes = 0;
		start_run = GetComponent<Animator>();
		boxcon = boxcont.gameObject.GetComponent<boxControl>();
		moves = false;
		run = false;
		timeup = false;
		timeMonster = false;
		speedcount = 0;
		monsterspeedcount = 0;
		timeMonsterSprite = false;
	}

	void Update () {
	// Counts idle time until 2 seconds pass, then starts running (play 1) and clears stop; run
	// stays true, so this happens once.
	if(run == false){
			stoptimes += Time.deltaTime;
				if(stoptimes>= 2.0f){
					play = 1;
					stop = false;
					run = true;
			}
	}
	if (timeMonsterSprite) {
			monster.standardSpeed = 0;
			monster.stops = true;
			timeMonster = false;
			monsterspeedcount = 0;
			
			monsterspeedcountSp += Time.deltaTime;
			
			// The freeze lasts 5 seconds plus five times the saved addAttack value, truncated; for
			// example, addAttack 0.5 gives 5 + 2 = 7 seconds.
			if(monsterspeedcountSp >= 5+(int)(5.0f*PlayerPrefs.GetFloat("addAttack"))){
				monster.standardSpeed = 2.5f;
				monsterspeedcountSp = 0;
				timeMonsterSprite = false;
				monster.stops = false;
			}
	}
				
			// Read every frame, so the timeMonster block below acts on the monster_up attached to
			// monsters.
			monster = monsters.gameObject.GetComponent<monster_up>();
	
			if(timeMonster){
					monster.standardSpeed = 0;
					monster.stops = true;
					
					monsterspeedcount += Time.deltaTime;
					
					if(monsterspeedcount >= monsterStopTime){
						monster.standardSpeed = 2.5f;
						monsterspeedcount = 0;
						timeMonster = false;
						monster.stops = false;
					}
			}
			if (timeup == true) {
				standardSpeed = SpeedAdds;
				speedcount+=Time.deltaTime;
				// A stage02 trigger holds SpeedAdds for SpeedUptiem seconds, then speed drops back
				// to 2.
				if(speedcount>=SpeedUptiem){
					standardSpeed = 2;
					speedcount = 0;
					timeup = false;
				}
			}
			// A full slider means fever; after timeLimet seconds the slider is emptied and fever
			// ends.
			if (Slider.value == 1) {
				fevertime += Time.deltaTime;
				if(fevertime>=timeLimet){
					fevertime = 0;
					Slider.value = 0;
				}
			}
			// These count down even while stopped, so the speedDownTime of 3 set by a box hit
			// lasts three seconds.
			speedUpTime   -= Time.deltaTime;
			speedDownTime -= Time.deltaTime;
			
			if (stop == true) {
				return;
			}
			float   speed = standardSpeed;
			// Once a play 2 trigger sets moves, the character rises at standardSpeed on every
			// frame that stop is false.
			if(moves == true){
				transform.Translate(Vector3.up * speed * Time.deltaTime);
			}
			// Mathf.Lerp clamps its third argument to 1, so with upSpeed at its default of 3 these
			// pick upSpeed (3) or downSpeed (1) outright.
			if (speedUpTime > 0) {
				speed = Mathf.Lerp (standardSpeed, upSpeed, upSpeed);
			} else if (speedDownTime > 0) {
				speed = Mathf.Lerp (standardSpeed, downSpeed, upSpeed);
			} else {
				speed = standardSpeed;
				}
			switch(play){
			case 0:break;
			case 1:
				start_run.SetBool("run", true);
				gameObject.transform.position += new Vector3(speed * Time.deltaTime,0,0);	
				break;		
			case 2:
				start_run.SetBool("move",false);
				start_run.SetBool("wait",true);
				moves = true;
				break;
			case 3:
				start_run.SetBool("move",true);
				break;
			}
		
	}
	void OnTriggerEnter(Collider other) {
		if(other.tag == "SpStop"){
			play = 2;
			start_run.SetBool("move",false);
			stop = true;
		}
		if(other.tag =="getUp"){
			print ("播放往上動畫");
			start_run.SetBool("move",false);
			play = 2;
		}
		if(other.tag == "stage01"){
			if(Slider.value < 1){
				boxcon.face[0].SetActive(false);
				boxcon.addscore = true;
			}
			// Once the stored score reaches 9999999 it is held there; below that, addscore is
			// added on each hit.
			int mod = PlayerPrefs.GetInt("NewScore");
			if(mod >= 9999999){
			PlayerPrefs.SetInt("NewScore",9999999);
			}
			if(mod < 9999999){
				PlayerPrefs.SetInt("NewScore",mod + addscore);
			}
		}
		if(other.tag == "stage02"){
			timeup = true;
			speedcount = 0;
		}
		if(other.tag == "stage03"){
			Slider.value += 2.0f/100;
		}
		if(other.tag == "stage04" && timeMonster == false){
			timeMonster = true;
			monsterspeedcount = 0;
		}
		if(other.tag == "topS"){

		}
		if(other.tag == "top01"){
			
			stop = false;
		}
		if(other.tag == "top02"){
		
			stop = false;
		}
		if(other.tag == "top03"){
			
			stop = false;
		}
		if(other.tag == "top04"){
			
			stop = false;
		}
		// Runs for every trigger: a full slider sets fever speed 10; otherwise speed returns to 2
		// unless a boost is running.
		if(Slider.value == 1){
			standardSpeed = 10;
		}
		if(Slider.value < 1 && timeup != true){
			standardSpeed = 2;
		}
		if(other.tag == "monster"){
			print ("GameOver");
		}
		if(other.tag == "stop"){
			play = 2;
			start_run.SetBool("move",false);
			stop = true;
		}
		if(other.tag == "boxcre"){
			boxcon = boxcont.gameObject.GetComponent<boxControl>();
			boxcon.boxon = true;
		}
		if(other.tag =="goodBox"){
			print ("加分");
			stop = false;
			publicThing.Floor ++;
			// The int cast applies to Time.deltaTime alone, so a frame shorter than one second
			// gives 0 and the bonus is 1000.
			publicThing.Score += 1000 - (int)Time.deltaTime*10;
		}
		if(other.tag =="NextBox"){
			print ("Success");
			stop = false;
			publicThing.Score += 1000;
			publicThing.Floor = 0;
			publicThing.Load = -2;
			// Resets the floor count and Load before loading the Loading scene.
			Application.LoadLevelAsync("Loading");
		}
		if(other.tag == "box"){
			print ("bad");
			stop = false;
			speedUpTime   = -1;
			speedDownTime = 3;
		}
	}
}
