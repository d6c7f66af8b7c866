/*
 * Drives a falling block that the player turns in fixed angle steps by swiping. MobileInput turns
 * a single-touch swipe into a code in publicThing.Turn, and Update then consumes that code: left
 * and right step the target angle index and play a sound, while up starts the fall at once.
 * Otherwise gravity starts three seconds after Start. Each frame the y rotation eases toward the
 * chosen step. When the block touches a trigger tagged stop it is frozen in place, snapped to its
 * exact angle, and this component removes itself.
 */
using System;
using UnityEngine;

public class buildingMain : MonoBehaviour {
	
	public int sw1;
	public Vector3 point;
	public Vector3 velocity;
	public Vector3 pos = new Vector3();

	private float speed;
	private Vector2 m_screenPos = new Vector2();
	private Transform ta;
	private float time_F;
	float timer_o;

	//轉換角度
	float currVelo;
	
	public AudioClip[] sound;//音效

	//角度
	[SerializeField]
	private bool autoSetAngles = true;
	[SerializeField]
	private float[] angles = new float[4];
	
	//補間時間
	[SerializeField]
	private float smoothTime = 0.0625f;
	
	//補間時に使う変数
	
	private int nowIndex;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "stop")  {
			// Freezing every axis and turning gravity off holds the block where it landed.
			gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation
                                             				|RigidbodyConstraints.FreezePositionX
                                             				|RigidbodyConstraints.FreezePositionY
                                             				|RigidbodyConstraints.FreezePositionZ;
			gameObject.GetComponent<Rigidbody>().useGravity = false;
			gameObject.GetComponent<AudioSource>().clip = sound[0];//设置要播放的音效是第一个
			gameObject.GetComponent<AudioSource>().Play();//播放音效
			if (publicThing.EnableVibrate) {
				Handheld.Vibrate();
			}
			print("落到定位");
			Vector3 angle = transform.eulerAngles;
			// Snaps y to the exact target step, since the eased angle may still be short of it.
			angle.y = angles[nowIndex];
			transform.eulerAngles = angle;
			// Destroy(this) removes only this component, so turning and swipe handling end while
			// the object, its frozen Rigidbody and its audio stay.
			Destroy(this);
		}
	}

	void Start(){
		// 重設遊戲速度
		Time.timeScale = 1f;
		if(publicThing.Level <= 1){
			publicThing.Level = 2;
		}
		//自動設定角度が有効なら
		if (autoSetAngles) {
			//設定した角度の数で360度を分割する
			float div = 360f / angles.Length;
			
			//分割した角度を角度配列に代入する
			for (int i = 0; i < angles.Length; i++) {
				// With the default four entries div is 90, giving steps of 0, 90, 180 and 270
				// degrees.
				angles[i] = div * i;
			}
		}
		Input.multiTouchEnabled = true;
		// Random.Range with ints excludes the upper bound, so the start index is 1 to Length-1 and
		// the block never starts at angles[0]; the rotation is then set at once without easing.
		nowIndex = UnityEngine.Random.Range(1,angles.Length);
		Vector3 angle = gameObject.transform.eulerAngles;
		angle.y = angles[nowIndex];
		gameObject.transform.eulerAngles = angle;
	}
    
	void Update(){
		time_F += Time.deltaTime;
		// time_F counts seconds since Start; once it reaches 3, gravity is switched on and stays
		// on.
		if (time_F >= 3) {
			gameObject.GetComponent<Rigidbody>().useGravity = true;
		}
		MobileInput();

		Vector3 angle = transform.eulerAngles;
		// SmoothDampAngle keeps its velocity in currVelo across frames and takes the short way
		// round 360 degrees.
		angle.y = Mathf.SmoothDampAngle(angle.y, angles [nowIndex], ref currVelo, smoothTime);

		//流れを滑らかにする為に必要
		foreach (float i in angles) {
			//現在角度と指定角度との差が0.5未満なら
			if (Mathf.Abs (Mathf.DeltaAngle (angle.y, i)) < 0.5f) {
				//指定角度に合わせる
				angle.y = i;
			}
		}
		//回転を反映
		transform.eulerAngles = angle;


		//旋轉控制
		if (publicThing.Turn == 1 && timer_o <= 3) {
			// Turn 1 steps forward one angle; with four angles, index 3 wraps to 0.
			nowIndex++;
			//角度配列の要素数以上なら
			if (nowIndex >= angles.Length) {
				nowIndex = 0;
			}
			gameObject.GetComponent<AudioSource>().clip = sound[1];//设置要播放的音效是第二个
			gameObject.GetComponent<AudioSource>().Play();//播放音效
			// Setting Turn to 5 marks the swipe as consumed, so one swipe turns the block one step
			// rather than one step per frame.
			publicThing.Turn = 5;
		} else if (publicThing.Turn == 2 && timer_o <= 3) {
			nowIndex--;
			//0未満なら
			if (nowIndex < 0) {
				nowIndex = angles.Length - 1;
			}
			gameObject.GetComponent<AudioSource>().clip = sound[1];//设置要播放的音效是第二个
			gameObject.GetComponent<AudioSource>().Play();//播放音效
			publicThing.Turn = 5;
		} else if (publicThing.Turn == 3) {
			// An upward swipe pushes the timer to 3, so the gravity check turns gravity on in the
			// next frame.
			time_F = 3;
			publicThing.Turn = 5;
		}
	}
	
	/// <summary>
	/// Writes swipe direction to publicThing.Turn from the dominant axis between touch start and end.
	/// 1 is left, 2 right, 3 up, 4 down. Equal deltas leave Turn unchanged.
	/// </summary>
	void MobileInput(){
		if (Input.touchCount <= 0) {
			return;
		}
		if (Input.touchCount == 1 ) {
			// The start point is kept from the Began phase and compared at Ended; with more than
			// one touch nothing is read.
			if( Input.touches[0].phase == TouchPhase.Began ){
				m_screenPos = Input.touches[0].position;
			}
			if (Input.touches[0].phase == TouchPhase.Ended ) {
				pos = Input.touches[0].position;

				// Example: a start of (100, 200) and an end of (40, 210) give a |dx| of 60 over a
				// |dy| of 10, and the start x is larger, so Turn becomes 1.
				if (Mathf.Abs (m_screenPos.x - pos.x) >
				    Mathf.Abs (m_screenPos.y - pos.y)) { 
						if (m_screenPos.x > pos.x && timer_o <= 3) {
							publicThing.Turn = 1;
						} else if (m_screenPos.x < pos.x && timer_o <= 3) {
							publicThing.Turn = 2;
						}
				} else if (Mathf.Abs (m_screenPos.x - pos.x) <
				           	Mathf.Abs (m_screenPos.y - pos.y)) {
						if (m_screenPos.y <　pos.y) {
							publicThing.Turn = 3;
						} else if (m_screenPos.y > pos.y && timer_o <= 3) {
							publicThing.Turn = 4;
						}
				}
			}
		}
	}
}
