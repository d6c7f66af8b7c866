/*
 * Runs a box-dropping round. A trigger tagged "angerDrop" sets boxon, and Update then holds the
 * next box above this object, gives it a random facing that differs from mode, and advances A (12
 * regular boxes) or Sp (4 special boxes). The same Update recycles the regular boxes six at a
 * time, picks a texture and a title layout from the roll s made in OnTriggerEnter, and sets face
 * sprites from the flags addmoney, addscore, fever, attack, monsterCome and boring. When the four
 * special boxes get matching rotations, CountSp reaches 3 and a reward chosen by that rotation
 * adds time, money, score or drop speed. Score and money are kept in PlayerPrefs and capped every
 * frame, and Start resets the fields and timers the round relies on.
 */
using UnityEngine.UI;
using UnityEngine;

public class boxControl : MonoBehaviour {

	//effect
	public GameObject attackeffect;

	//ステージ
	public int stages;

	//アタック
	private bool attack2=false;

	//コインゲット顔
	public GameObject[] shine;

	public Vector3 pos = new Vector3();
	private Vector2 m_screenPos = new Vector2();
	public Vector3 point;//マウスのワールド座標
	public Vector3 velocity;

	// 投げ下ろし時のモーション
	private float timer_o;
	public GameObject[] part;

	// Sliderスクリプト
	public Slider Slider;

	//箱
	public GameObject[] box;
	public GameObject[] spritebox;
	public bool first=true;
	public bool spriteB;
	public bool spriteX;
	public int types=0;//box中身
	/// <summary>
	/// A indexes box and stage for the next regular drop and runs 0..12; Update turns 12 into 0
	/// after it resets boxes 0..5. Sp indexes spritebox and goes from 4 back to 0.
	/// </summary>
	public int A=1,Sp=0;
	public bool boxon=false;
	Vector3 positionl;
	/// <summary>
	/// Y angles in degrees for the four facings. The index mode1 picks one, and the same index is
	/// written to boxdrops.angles and to PlayerPrefs "angles".
	/// </summary>
	public float[] angles= new float[4]; 
	public int mode=0;
	public bool randmode=false;
	public Texture[] boxtex;
	public GameObject[] boxtexCh;
	public float[] xy;
	public bool firsta;
	public GameObject[] titles;
	/// <summary>
	/// Height above this object at which the next box is held; each "angerDrop" trigger sets it
	/// back to 10.
	/// </summary>
	public float BoxY=10;
	boxdrops Sboxdroptimes;
	boxdrops boxdroptimes;
	boxdrops boxdrop;
	boxdrops boxdrop2;
	boxdrops boxdropSp;
	boxdrops boxdropR;
	boxdrops boxdropX;
	boxdrops boxdropA;
	boxdrops boxdropL;
	boxdrops boxdropSpeed;
	boxdrops boxdropSpeedS;
	/// <summary>
	/// Pushed into every box's boxdrops.timescore each frame, so a change here reaches all 16 boxes
	/// on the next Update.
	/// </summary>
	public float timeScoreAdd = 150f;
	/// <summary>
	/// A1..A4 are bucket sizes for a roll in 0..AT-1; OnTriggerEnter maps the buckets to s.
	/// </summary>
	int A1=1000;
	int A2=29000;
	int A3=30000;
	int A4=40000;
	int AT=100000;
	PlayTime playtime;
	public GameObject Playtimes;
	int s;
	/// <summary>
	/// timecount[3] counts from Start and [4] times the current drop while TimeOver[1] is set;
	/// [0..2] are set in Start, and [1] and [2] change again after 3 seconds.
	/// </summary>
	public float[] timecount;
	public GameObject[] TimeUI;
	/// <summary>
	/// TimeOver[0] makes the 3-second step run once. TimeOver[1] is true from the moment a box is
	/// placed until a "drop" trigger.
	/// </summary>
	public bool[] TimeOver;
	public bool cont;
	public GameObject[] stage;
	stageRand stageR;
	Player players; 
	public GameObject[] player;
	/// <summary>
	/// Rotation of spritebox[0], read when spritebox[1] is placed. Later special boxes are compared
	/// with it, and its value of 0, 90, 180 or 270 picks the reward.
	/// </summary>
	public float spriteFrotation=0f;
	/// <summary>
	/// Counts the special boxes after the first whose rotation matched spriteFrotation; a value of
	/// 3 pays out a reward.
	/// </summary>
	public int CountSp=0;
	public int Money=0;
	public bool changespeed=false;
	public Sprite[] FaceSprite;
	public Image[] Faceimage;
	public GameObject[] face;
	public bool addscore;
	public bool addmoney;
	public bool fever;
	public bool attack;
	public bool monsterCome;
	public bool boring;
	public float AttackAniTime=3f;
	public float AttackposX=1f,AttackposY=0.67f;
	// Use this for initialization
	void Start () {
		// For stages 0, 1 and 2 this sets image 00, 04 or 08, the same keys OnTriggerEnter sets
		// for a roll of s 0.
		if(stages==0)
		{
			PlayerPrefs.SetInt("S1GetImage00", 1);
		}

		if(stages==1)
		{
			PlayerPrefs.SetInt("S1GetImage04", 1);
		}

		if(stages==2)
		{
			PlayerPrefs.SetInt("S1GetImage08", 1);
		}
		// Money and mode restart at zero each round, both in PlayerPrefs and in the fields.
		PlayerPrefs.SetInt("mode", 0);
		PlayerPrefs.SetInt("Money", 0);
		Money=0;
		A = 1;
		Sp = 0;
		mode=0;
		types = 0;
		boxon = false;
		first = true;
		randmode = false;
		positionl = transform.position;
		timecount[0] = 10;
		timecount[1] = 0;
		timecount[2] = 2;
		TimeOver[0] = false;
		BoxY=10;
		spriteFrotation=0f;
		CountSp=0;
		changespeed = false;
		addscore = false;
		fever = false;
		attack = false;
		monsterCome = false;
		nothingtime = 0; // (秒)
		dropnottime = 0; // (秒)
		attacktime = 0; // (秒)
		boring = false;
		attack2 = false;
		attacktime2 = 0f; // (秒)
	}

	/// <summary>
	/// On the 180 reward, this value minus 100 times PlayerPrefs "addDrops" is added to each box's
	/// Dropspeeds; for example, -1 with addDrops 0.1 adds -11.
	/// </summary>
	public float boxdropspeed=-1; 					// (秒)

	/// <summary>
	/// On the 0 reward, this many seconds plus 15 times PlayerPrefs "addTime" go to playtime.temp;
	/// 15 with addTime 0.5 adds 22.5.
	/// </summary>
	public float addtime=15f;

	public float nothingtime; // (秒)
	public float dropnottime; // (秒)
	public float attacktime; // (秒)
	private float attacktime2; // (秒)
	void Update () 
	{

		for(int i=0;i<12;i++)
		{
			boxdroptimes = box[i].gameObject.GetComponent<boxdrops> ();
			boxdroptimes.timescore = timeScoreAdd;
		}
		for(int i=0;i<4;i++)
		{
			Sboxdroptimes = spritebox[i].gameObject.GetComponent<boxdrops> ();
			Sboxdroptimes.timescore=timeScoreAdd;
		}
		playtime = Playtimes.gameObject.GetComponent<PlayTime>();

		// Keeps the attack effect at spritebox[1], offset by AttackposX and AttackposY, for
		// AttackAniTime seconds, then hides it and clears attack2.
		if(attack2)
		{
			attackeffect.transform.position=new Vector3(spritebox[1].transform.position.x+AttackposX,spritebox[1].transform.position.y+AttackposY,spritebox[1].transform.position.z);
			attackeffect.SetActive(true);
			attacktime2 += Time.deltaTime;
			if(attacktime2 > AttackAniTime)
			{

				attackeffect.SetActive(false);
				attacktime2=0f;
				attack2=false;
			}
		}

		// attack shows both faces with sprites 7 and 4 for one second. While it runs, the block
		// below is skipped, so nothing overwrites those faces.
		if(attack)
		{
			face[0].SetActive(true);
			face[1].SetActive(true);
			Faceimage[1].sprite=FaceSprite[7];
			Faceimage[0].sprite=FaceSprite[4];
			attacktime += Time.deltaTime;
			if(attacktime > 1.0f)
			{
				face[0].SetActive(false);
				face[1].SetActive(false);
				attacktime=0f;
				attack=false;
			}
		}
	if(!attack)
	{
			// While monsterCome stays set, both faces are held on sprites 6 and 5 and the rest of
			// the face logic is skipped.
			if(monsterCome)
			{
				face[0].SetActive(true);
				face[1].SetActive(true);
				Faceimage[1].sprite=FaceSprite[6];
				Faceimage[0].sprite=FaceSprite[5];
			}
			if(!monsterCome)
			{
			face[1].SetActive(false);
			// If no drop starts for over 3 seconds, face[0] hides and boring is set; the boring
			// face then shows below in the same frame if the slider is not full.
			if(!boxon)
			{
				dropnottime += Time.deltaTime;
				if(dropnottime > 3f)
				{
					face[0].SetActive(false);
					boring=true;
					dropnottime = 0;
				}
			}
			if(boxon)
			{
				dropnottime = 0;
			}

			// When no event flag is set, face[0] hides after 1 second; any set flag holds this
			// timer at zero.
			if(!addmoney&&!fever&&!addscore&&!monsterCome&&!attack&&!boring)
			{
				nothingtime += Time.deltaTime;
				if(nothingtime >= 1.0f)
				{
					nothingtime=0;
					face[0].SetActive(false);
				}
			}
			if(addmoney||fever||addscore||monsterCome||attack||boring)
			{
				nothingtime = 0;
			}
			// A full Slider means fever. Fever shows sprite 2 and drops any pending addscore or
			// addmoney, while the faces below only run when the slider is below 1.
			if(Slider.value==1)
			{
				face[0].SetActive(false);
				fever=true;
			}
			if(Slider.value<1)
			{
				fever=false;
			}
			if(fever)
			{
				face[0].SetActive(true);
				Faceimage[0].sprite=FaceSprite[2];
				addscore=false;
				addmoney=false;
			}
			// boring, addmoney and addscore each set their sprite once and clear themselves, so
			// within a frame a later check wins: addscore over addmoney over boring.
			if(boring&&Slider.value<1)
			{
				face[0].SetActive(true);
				Faceimage[0].sprite=FaceSprite[0];
				boring=false;
			}
			if(addmoney&&Slider.value<1)
			{
				face[0].SetActive(true);
				Faceimage[0].sprite=FaceSprite[3];
				addmoney=false;
			}
			if(addscore&&Slider.value<1)
			{
				face[0].SetActive(true);
				Faceimage[0].sprite=FaceSprite[4];
				addscore=false;
			}
			}
		}
		// Caps the stored score at 9999999 and money at 999999 every frame, whatever wrote them.
		int score = PlayerPrefs.GetInt ("NewScore");
		if(score>=9999999)
		PlayerPrefs.SetInt("NewScore", 9999999);
		
		int money=PlayerPrefs.GetInt("Money");
		if(money>=999999)
			PlayerPrefs.SetInt("Money", 999999);

		if(Slider.value==1)
		{
			shine[0].SetActive(true);
		}
		if(Slider.value!=1)
		{
			shine[0].SetActive(false);
		}

		// Picks the reward for three matches by spriteFrotation; each of the four branches resets
		// CountSp.
		if(CountSp>=3)
		{
			if(spriteFrotation==0)
			{
				playtime.temp+=addtime+15f*PlayerPrefs.GetFloat("addTime");
				CountSp=0;
			}
			// Adds 50 plus 100 times "addMoney" to money and 500 plus 500 times "addAttack" to
			// score, each only below its cap, then starts the attack face and effect; addAttack
			// 0.2 gives 600 points.
			if(spriteFrotation==90)
			{
				Money=PlayerPrefs.GetInt("Money");
				if(Money>=999999)
					PlayerPrefs.SetInt("Money", 999999);
				if(Money<999999)
					PlayerPrefs.SetInt("Money", Money+50+(int)(100f*PlayerPrefs.GetFloat("addMoney")));
				int	score1 = PlayerPrefs.GetInt ("NewScore");

				if(score1>=9999999)
					PlayerPrefs.SetInt("NewScore", 9999999);
				if(score1<9999999)
					PlayerPrefs.SetInt ("NewScore",score1+500+(int)(500*PlayerPrefs.GetFloat("addAttack")));
				players.timeMonsterSprite=true;
				face[0].SetActive(false);
				attack=true;
				attack2=true;
				CountSp=0;
			}
			// Lowers Dropspeeds only on boxes whose value is still above -60, so repeated rewards
			// stop changing a box once it passes that bound.
			if(spriteFrotation==180)
			{
				for(int i=0;i<12;i++)
				{
					boxdropSpeed = box[i].gameObject.GetComponent<boxdrops> ();
					if(boxdropSpeed.Dropspeeds>-60)
					boxdropSpeed.Dropspeeds+=(boxdropspeed-PlayerPrefs.GetFloat("addDrops")*100);
				}
				for(int i=0;i<4;i++)
				{
					boxdropSpeedS = spritebox[i].gameObject.GetComponent<boxdrops> ();
					if(boxdropSpeedS.Dropspeeds>-60)
					{
						boxdropSpeedS.Dropspeeds+=(boxdropspeed-PlayerPrefs.GetFloat("addDrops")*100);
					}
				}
				
				CountSp=0;
			}
			// Adds 100 plus 100 times "addMoney" to money. The face logic already ran this frame,
			// so the addmoney face shows on the next Update.
			if(spriteFrotation==270)
			{
				face[0].SetActive(false);
				addmoney=true;
				addscore=false;
				{
					Money=PlayerPrefs.GetInt("Money");
					if(Money>=999999)
					{
						Money=999999;
						PlayerPrefs.SetInt("Money", Money);
					}
					
					
						
					if(Money<999999)
						PlayerPrefs.SetInt("Money", Money+100+(int)(100*PlayerPrefs.GetFloat("addMoney")));
				}
				CountSp=0;
			}
		}

		 players = player[0].gameObject.GetComponent<Player> ();
		// boxdropA and stageR are fetched for the current A before A can change later in this
		// frame; A 12 has no entry, so the previous ones stay.
		if(A<12)
		{
			boxdropA = box[A].gameObject.GetComponent<boxdrops> ();
			stageR=stage[A].gameObject.GetComponent<stageRand>();
		}
		// Sp 4 means all special boxes were placed. spriteX then keeps spriteB off until A reaches
		// 5 or 7.
		if(Sp==4)
		{
			spriteX=true;
			spriteB=false;
			Sp=0;
		}
		if(A==7)
		{
			spriteX=false;
		
		}

		//カウントダウン
		if (TimeOver [1]) {
			timecount [4] += Time.deltaTime;
		} else {
			timecount [4] = 0;
		}
		// Once per round, 3 seconds after Start, timecount[2] drops by one and timecount[1]
		// becomes 5.
		timecount [3] += Time.deltaTime;
		if(timecount [3] > 3&&!TimeOver [0])
		{
			timecount [2]--;
			timecount [1] = 5;
			TimeOver [0] = true;
		}		
		
		//sprite
		if(A==6&&!spriteX&&Slider.value!=1)
		{
			spriteB=true;
		}
		if(A==12&&!spriteX&&Slider.value!=1)
		{
			spriteB=true;
		}
		// Special boxes are reset at A 5 and 11, one regular box before they are used.
		if (A == 5) {
			spriteX=false;
			for (int i = 0; i <= 3; i++) {		
				boxdropSp = spritebox[i].gameObject.GetComponent<boxdrops> ();
				boxdropSp.drop = false;
				boxdropSp.can = false;
				boxdropSp.candrop = true;
			}
		}
		if(A!=0)
		{
			boxdrop2 = box[A-1].gameObject.GetComponent<boxdrops> ();
		}
		if(A==0)
		{
			boxdrop2 = box[11].gameObject.GetComponent<boxdrops> ();
		}
		boxdropSp = spritebox[Sp].gameObject.GetComponent<boxdrops> ();

		// s picks a rotation of which title shows for each mode. With s 1, mode 1 shows titles[2],
		// with s 2 it shows titles[3], and s 3 turns full circle as s 0. Exactly one title is active
		// for modes 0..3.
		if (s == 0 || s == 3) {
			if (mode == 0) {
				titles [0].SetActive (true);
				titles [1].SetActive (false);
				titles [2].SetActive (false);
				titles [3].SetActive (false);
			} else if (mode == 1) {
				titles [1].SetActive (true);
				titles [0].SetActive (false);
				titles [2].SetActive (false);
				titles [3].SetActive (false);
			} else if (mode == 2) {
				titles [2].SetActive (true);
				titles [0].SetActive (false);
				titles [1].SetActive (false);
				titles [3].SetActive (false);
			} else if (mode == 3) {
				titles [3].SetActive (true);
				titles [1].SetActive (false);
				titles [0].SetActive (false);
				titles [2].SetActive (false);
			}
		}
		if (s == 1) {
			if (mode == 0) {
				titles [0].SetActive (true);
				titles [1].SetActive (false);
				titles [2].SetActive (false);
				titles [3].SetActive (false);
			} else if (mode == 1) {
				titles [2].SetActive (true);
				titles [0].SetActive (false);
				titles [1].SetActive (false);
				titles [3].SetActive (false);
			} else if (mode == 2) {
				titles [3].SetActive (true);
				titles [0].SetActive (false);
				titles [1].SetActive (false);
				titles [2].SetActive (false);
			} else if (mode == 3) {
				titles [1].SetActive (true);
				titles [3].SetActive (false);
				titles [0].SetActive (false);
				titles [2].SetActive (false);
			}
		}
		if (s == 2) {
			if (mode == 0) {
				titles [0].SetActive (true);
				titles [1].SetActive (false);
				titles [2].SetActive (false);
				titles [3].SetActive (false);
			} else if (mode == 1) {
				titles [3].SetActive (true);
				titles [0].SetActive (false);
				titles [1].SetActive (false);
				titles [2].SetActive (false);
			} else if (mode == 2) {
				titles [1].SetActive (true);
				titles [0].SetActive (false);
				titles [3].SetActive (false);
				titles [2].SetActive (false);
			} else if (mode == 3) {
				titles [2].SetActive (true);
				titles [3].SetActive (false);
				titles [0].SetActive (false);
				titles [1].SetActive (false);
			}
		}

		// At A 6, boxes 6..11 get boxtex[s], with s taken from the roll made when the A 6 landing
		// happened. They are reset only once spriteB is off.
		if (A == 6&&!spriteB) {
			for(int i=6;i<=11;i++)
			{
				boxdrop = box [i].gameObject.GetComponent<boxdrops> ();
				boxdrop.drop = false;
				boxdrop.can = false;
				boxdrop.candrop = true;
			}
		}
		if (A == 6)
		{
			for(int i=6;i<=11;i++)
			{
			boxtexCh[i].GetComponent<Renderer> ().material.mainTexture = boxtex[s];
			}
		}
		//render
		if (A == 12) {

			// At 12, boxes 0..5 get the texture from the A 11 roll and are reset, and A becomes 0
			// in the same frame; spriteB, set above while A was 12, stays on.
			for(int i=0;i<=5;i++)
			{
				boxtexCh[i].GetComponent<Renderer> ().material.mainTexture = boxtex[s];
				boxdrop = box [i].gameObject.GetComponent<boxdrops> ();
				boxdrop.drop = false;
				boxdrop.can = false;
				boxdrop.candrop = true;
			}

			A = 0;
		}
		if (A == 11) {
			for (int i = 0; i <= 3; i++) {		
				boxdropSp = spritebox[i].gameObject.GetComponent<boxdrops> ();
				boxdropSp.drop = false;
				boxdropSp.can = false;
				boxdropSp.candrop = true;
			}
		}

		//人
		if (A == 5 || A == 9) {
			// player[1] appears at A 5 and 9 and is hidden when the next regular box is placed at
			// A 6 or 0.
			player [1].SetActive (true);
		}
				
		//random
		if (randmode) {
			// Integer Random.Range excludes the upper bound, so mode is 0..3.
			mode = Random.Range (0, 4);
			PlayerPrefs.SetInt("mode",mode);
			randmode = false;
		}
		//箱落ちる
		if (boxon) {

			// Placement repeats each frame until mode1 differs from mode, so a box never gets the
			// facing mode names; boxon stays set in the meantime.
			players.play=3;
			if(spriteB)
			{
				spritebox[Sp].transform.position=new Vector3(transform.position.x,transform.position.y+BoxY,transform.position.z );
				spritebox[Sp].gameObject.GetComponent<Rigidbody> ().useGravity = false;
				spritebox[Sp].gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotationY|RigidbodyConstraints.FreezeRotationZ|RigidbodyConstraints.FreezePositionZ;
				int mode1 = Random.Range (0, 4);
				if (mode1 != mode) {
					Vector3 vec = spritebox[Sp].gameObject.transform.eulerAngles;
					vec.y = angles [mode1];
					spritebox [Sp].gameObject.transform.eulerAngles = vec;
					boxdropR= spritebox [Sp].gameObject.GetComponent<boxdrops> ();
					// Sp 1 records spritebox[0]'s rotation, and Sp 2 and 3 count a match for the
					// box placed just before. Rotations 90, 90, 90 give CountSp 2 after Sp 3, and
					// 90 on spritebox[3] then makes 3 at the next regular drop.
					if(Sp==1)
					{
						boxdropL = spritebox [0].gameObject.GetComponent<boxdrops> ();
						spriteFrotation=boxdropL.rotation;
					}
					if(Sp==2)
					{
						boxdropL = spritebox [1].gameObject.GetComponent<boxdrops> ();

						if(boxdropL.rotation==spriteFrotation)
						{
							CountSp++;
						}
					}
					if(Sp==3)
					{

						boxdropL = spritebox [2].gameObject.GetComponent<boxdrops> ();
						if(boxdropL.rotation==spriteFrotation)
						{
							CountSp++;
						}
					}
					
					boxdropR.drops=false;
					boxdropR.angles = mode1;
					// Special boxes get X 270 in their target rotation, while regular boxes get X
					// 0.
					boxdropR.qTo = Quaternion.Euler (270, angles [mode1], 0);
					boxdropR.rotation=angles[mode1];
					PlayerPrefs.SetInt("angles",mode1);
					boxdropR= spritebox [Sp].gameObject.GetComponent<boxdrops> ();
					boxdropR.drops=false;
					boxon = false;
					TimeOver [1] = true;
					Sp++;
				}
			}
			//箱
			if(!spriteB)
			{
				box[A].transform.position=new Vector3(transform.position.x,transform.position.y+BoxY,transform.position.z );

				box[A].gameObject.GetComponent<Rigidbody> ().useGravity = false;
				box[A].gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotationY|RigidbodyConstraints.FreezeRotationZ|RigidbodyConstraints.FreezePositionZ;
				int mode1 = Random.Range (0, 4);
				if (mode1 != mode) {
					// At A 6 or 0, the first regular box after the special ones, spritebox[3] is
					// checked: a match with CountSp at least 2 raises it by one, and a mismatch or
					// a lower count clears it.
					if(A==6||A==0)
					{
						player [1].SetActive (false);
						players.stop=false;
						boxdropL = spritebox [3].gameObject.GetComponent<boxdrops> ();
						if(boxdropL.rotation==spriteFrotation)
						{

							if(CountSp>=2)
							{
								CountSp++;
							}
							if(CountSp<2)
							{
								CountSp=0;
							}
						}
						if(boxdropL.rotation!=spriteFrotation&&CountSp<=2)
						{
							CountSp=0;
						}
					}

					Vector3 vec = box[A].gameObject.transform.eulerAngles;
					vec.y = angles [mode1];
					box [A].gameObject.transform.eulerAngles = vec;
					boxdropR= box [A].gameObject.GetComponent<boxdrops> ();
					boxdropR.drops=false;
					boxdropR.angles = mode1;

					// boxdropA was fetched for this A at the top of Update, before the A++ below.
					boxdropA.qTo = Quaternion.Euler (0, angles [mode1], 0);
					boxdropA.rotation=angles[mode1];
					PlayerPrefs.SetInt("angles",mode1);
					A++;
					TimeOver [1] = true;

					//stage random

					stageR.rand();
					boxon = false;
					
				}
			}
		}
	}
	
	void OnTriggerEnter (Collider other) 
	{
		if(other.tag == "drop")
		{
			// A "drop" contact stops the drop timer and stores its seconds as "droptime".
			TimeOver[1]=false;
			PlayerPrefs.SetFloat("droptime",timecount[4]);
			if(A==6)
			{
				// Random.Range(0,AT) gives 0..99999. Up to 1000 gives s 3 (1001 values), up to
				// 30000 gives s 2 (29000), up to 60000 gives s 1 (30000), and the rest give s 0
				// (39999). Each result sets the S1GetImage key numbered stages*4+s, so stage 1
				// with s 2 sets 06.
				int randnum = Random.Range(0,AT);
				if(randnum <=A1)
				{
					s=3;
					if(stages==0)
					{
						PlayerPrefs.SetInt("S1GetImage03", 1);
					}
					
					if(stages==1)
					{
						PlayerPrefs.SetInt("S1GetImage07", 1);
					}
					
					if(stages==2)
					{
						PlayerPrefs.SetInt("S1GetImage11", 1);
					}
				}
				else if ( randnum > A1 && randnum <=A1+A2)
				{
					s=2;
					if(stages==0)
					{
						PlayerPrefs.SetInt("S1GetImage02", 1);
					}
					
					if(stages==1)
					{
						PlayerPrefs.SetInt("S1GetImage06", 1);
					}
					
					if(stages==2)
					{
						PlayerPrefs.SetInt("S1GetImage10", 1);
					}
				}
				else if ( randnum > A2+A1 && randnum <=A1+A2+A3)
				{
					s=1;

					if(stages==0)
					{
						PlayerPrefs.SetInt("S1GetImage01", 1);
					}
					
					if(stages==1)
					{
						PlayerPrefs.SetInt("S1GetImage05", 1);
					}
					
					if(stages==2)
					{
						PlayerPrefs.SetInt("S1GetImage09", 1);	
					}
					
				}
				else if ( randnum > A3+A2+A1 && randnum <= A4+A3+A2+A1)
				{
					s=0;

					if(stages==0)
					{
						PlayerPrefs.SetInt("S1GetImage00", 1);
					}
					
					if(stages==1)
					{
						PlayerPrefs.SetInt("S1GetImage04", 1);
					}
					
					if(stages==2)
					{
						PlayerPrefs.SetInt("S1GetImage08", 1);
					}
				}
			}
			//render
			if (A == 11) {
				// The A 11 roll uses the same buckets but sets no keys; its s textures boxes 0..5
				// at A 12.
				int randnum = Random.Range(0,AT);
				if(randnum <=A1)
				{
					s=3;
				}
				else if ( randnum > A1 && randnum <=A1+A2)
				{
					s=2;
				}
				else if ( randnum > A2+A1 && randnum <=A1+A2+A3)
				{
					s=1;
				}
				else if ( randnum > A3+A2+A1 && randnum <= A4+A3+A2+A1)
				{
					s=0;
				}
			}
		}
		if(other.tag=="angerDrop")
		{
			// Starts the next placement in Update.
			boxon=true;

			BoxY=10;
		}
	}
}
