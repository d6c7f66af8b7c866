/*
 * Controls one block in a stacking game. Before landing it turns in 90-degree steps on arrow keys
 * or horizontal swipes, and it is released by the down key, a downward swipe or the can and
 * candrop flags. Update forces its vertical velocity each frame and, while canuse is set, runs a
 * stepped-turn state machine keyed on sw1. On entering a trigger tagged "stop" it freezes, and its
 * first landing scores, spawns particles and repositions it. Blocks share state through
 * PlayerPrefs: BoxY is the stack top height, boxcount and rights count landings, NewScore is the
 * score and spriteboxOn passes a flag to the next block.
 */
using UnityEngine;
using UnityEngine.UI;


public class boxdrops : MonoBehaviour
{
	public GameObject[] part;
	public int sw1;
	public Vector3 posa;//下個角度的position
	public Vector3 point;//上個角度的位置
	public Vector3 velocity;//旋轉後的I立方體運動軸
	private float speed;
	private Transform ta;
	public float timescore=150;
	private float time_F;
	private float timer_o;
	public float i;
	/// <summary>
	/// Written into the rigidbody's Y velocity every frame; Start sets it to -30 and Update clamps
	/// it at -60.
	/// </summary>
	public float Dropspeeds=-60;
    public AudioClip[] sound;
	public Vector3 pos = new Vector3();
    public int angles;
	[SerializeField]int nowIndex;//現在的角度
	float currVelo;//現在的角度速度
	public bool drop;//是否掉落

	public GameObject coliders;
	public bool can;//是否為控制
	public bool canuse;//判斷是否可以旋轉
	public bool keyon;//鍵盤
	public int right;

	boxControl boxcmode;
	public GameObject boxcontrols;

	float timeKey;
	Vector2 m_screenPos = new Vector2();	//取得觸碰點的螢幕座標
	//智慧型旋轉
	[SerializeField]bool autoSetAngles = true;//防止職刃進旋轉包含
	[SerializeField]float smoothTime = 0.0625f;//旋轉速度

	bool AGget=true;
	public bool candrop=true;


	public int countRig = 1;
	public bool last;
	public Slider Slider;
	public int feverCount;
	public bool drops;
	public bool spriteBOxH;
	public bool spriteBOx;
	public bool spriteBO2;
	public bool firstBOx;
	public bool firstSpriteBox;
	/// <summary>
	/// MobileInput turns at speeda*10 degrees per second, so the default 55 gives 550 and a
	/// 90-degree turn takes about 0.16 s.
	/// </summary>
	public float speeda=55;//旋轉速度加成
	public Quaternion qTo = Quaternion.identity;
	/// <summary>
	/// Yaw of qTo in degrees, stepped by 90 and wrapped so that 360 becomes 0 and -90 becomes 270.
	/// </summary>
	public float rotation=0;
	// Use this for initialization
	void Start ()
	{        
        PlayerPrefs.SetFloat("BoxY",1.05f);
		PlayerPrefs.SetInt("rights", 1);
		PlayerPrefs.SetInt("boxcount", 1);
		PlayerPrefs.SetInt("NewScore", 0);
		PlayerPrefs.SetInt("spriteboxOn", 0);
		PlayerPrefs.SetFloat("SPeular",0);
		canuse=false;

		drops = false;
		candrop=true;
		feverCount = 0;
		countRig = 1;
		Slider.value = 0;
		SpriteBoxOn = false;
		spriteI=0;
		spriteMode=0;
		Dropspeeds = -30;
		dropOn = false;
		if (spriteBOxH) {
			qTo = Quaternion.Euler(270f,rotation,0);
		}

	}
	int spriteI;
	int spriteMode;
	public bool SpriteBoxOn;
	// Update is called once per frame
	public bool dropOn;
	void  Update()
	{
		if (Dropspeeds <= -60) {
			Dropspeeds = -60;
		}

		// Copies of the shared counters, re-read every frame; the reset below changes only these
		// copies. With boxcount 6 and rights 3 both become 0, so the next landing writes boxcount
		// 1 and rights 1.
		right = PlayerPrefs.GetInt("rights");
		countRig = PlayerPrefs.GetInt("boxcount");
		boxcmode = boxcontrols.gameObject.GetComponent<boxControl>();

		if (countRig >= 6) {
			if ( right < 6) {
				right = 0;
				countRig = 0;
			}
			countRig = 0;
		}
		MobileInput ();

	


		this.time_F += Time.deltaTime;

		// Overwritten every frame, so after dropGravity enables gravity the fall stays near the
		// Dropspeeds rate instead of accelerating; the Y freeze applied on landing is what stops
		// it.
		this.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0,Dropspeeds,0);

		if (can&&candrop) {
			dropGravity ();

			can = false;
			candrop = false;
		}

		if (keyon) {
			timeKey += Time.deltaTime;
			if (timeKey >= 0.5) {
				keyon = false;
				timeKey = 0;
			}
		}
		///智能旋轉☆
		if (canuse) {
			// sw1 steps a turn: 1 sets a target 90 degrees ahead and moves to 2, which spins
			// toward it; 3 sets a target 90 degrees back and moves to 4, which spins back. Each
			// spin ends by snapping to the target, setting angles, returning sw1 to 0 and clearing
			// canuse.
			if (sw1 == 1) {
				posa.y = this.gameObject.transform.eulerAngles.y + 90;
				sw1 = 2;
				if (posa.y >= 360) {
					posa.y = 0;
				}
			}
			if (sw1 == 2) {
				Vector3 a = this.gameObject.transform.eulerAngles;//向量要丟到空物件裡
				if (a.y != posa.y) {//smoothdamp()出問題	smoothTime
					a.y += Time.deltaTime * 800f;//反而是這樣比較平滑
			        this.gameObject.transform.eulerAngles = a;
				}
				// The spin adds 800 degrees per second and ends once y passes the target. Example:
				// from 90 the target is 180; at 60 fps each frame adds about 13.3, so after seven
				// frames y is about 183, angles becomes 2 and y snaps to 180.
				if (a.y > posa.y) {
					if (a.y < 360 && a.y >= 270) {
						angles = 3;
					}
					if (a.y < 270 && a.y >= 180) {
						angles = 2;
					}
					if (a.y < 180 && a.y >= 90) {
						angles = 1;
					}
					if (posa.y == 0) {
						angles = 0;
					}

					a.y = posa.y;
					this.gameObject.transform.eulerAngles = a;
					sw1 = 0;
					canuse = false;
				}
			}
			if (sw1 == 3) {
				// The back target is rounded up to a multiple of 90, with 360 stored as 359.9;
				// from 200 the raw 110 becomes 180.
				posa.y = this.gameObject.transform.eulerAngles.y - 90;
				if (posa.y <= 0) {
					posa.y = 0;
				}

				if (posa.y <= 360 && posa.y > 270) {
					posa.y = 359.9f;

				}
				if (posa.y <= 270 && posa.y > 180) {
					posa.y = 270;
				}
				if (posa.y <= 180 && posa.y > 90) {
					posa.y = 180;
				}
				if (posa.y <= 90 && posa.y > 0) {
					posa.y = 90;
				}

				sw1 = 4;
			}
			if (sw1 == 4) {
				

				Vector3 b = this.gameObject.transform.eulerAngles;
				if (b.y != posa.y) {
					b.y -= Time.deltaTime * 800f;
					this.gameObject.transform.eulerAngles = b;
				}
				if (b.y < posa.y) {
					if (b.y <= 360 && b.y > 270) {
						b.y = 359.9f;
						angles = 0;
					}
					if (b.y <= 270 && b.y > 180) {
						b.y = 270f;
						angles = 3;
					}
					if (b.y <= 180 && b.y > 90) {
						b.y = 180f;
						angles = 2;
					}
					if (b.y <= 90 && b.y > 0) {
						b.y = 90f;
						angles = 1;
					}
					if (b.y < 0) {
						b.y = 359.9f;
						angles = 0;
					}

					this.gameObject.transform.eulerAngles = b;
					sw1 = 0;
					canuse = false;
				}
			}
		}
	}

	/// <summary>
	/// Only the first call acts, guarded by drops: it plays sound[1] when EffectAudioOff is 0,
	/// turns gravity on and leaves only Y movement free. can is cleared on every call.
	/// </summary>
	void dropGravity ()
	{
		if (!drops) {
			if (PlayerPrefs.GetInt ("EffectAudioOff") == 0) {
				this.gameObject.GetComponent<AudioSource>().clip = sound[1];
				this.gameObject.GetComponent<AudioSource>().Play();
			}
			this.gameObject.GetComponent<Rigidbody> ().useGravity = true;
			this.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			this.gameObject.GetComponent<Rigidbody> ().constraints = (RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ);
			drops = true;
            dropOn=true;
        }
		can = false;
       

    }

	/// <summary>
	/// Every contact with a "stop" trigger freezes the block, turns gravity off, plays sound[0] and
	/// may vibrate; scoring, particles, repositioning and moving boxcontrols run only while drop is
	/// false, and drop is set at the end of that branch, so they run once.
	/// </summary>
	void OnTriggerEnter (Collider other) 
	{
		if (other.tag == "stop") 
		{  
			if (firstSpriteBox) {
				PlayerPrefs.SetFloat ("SPeular", posa.y);
				if (rotation == 0) {
					spriteI = 0;
				}
				if (rotation == 90) {
					spriteI = 1;
				}
				if (rotation == 180) {
					spriteI = 2;
				}
				if (rotation == 270) {
					spriteI = 3;
				}
				SpriteBoxOn = true;
			}
			AGget = false;
            this.gameObject.GetComponent<Rigidbody>().constraints = (RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ| RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY);
            this.gameObject.GetComponent<Rigidbody>().useGravity = false;
			this.gameObject.GetComponent<AudioSource>().clip = sound[0];
			this.gameObject.GetComponent<AudioSource>().Play();
			float y = PlayerPrefs.GetFloat ("BoxY");
           
            if (!drop) {
				PlayerPrefs.SetInt ("boxcount", countRig + 1);

			
				if (last) {
					boxcmode.randmode = true;
				}
                feverCount++;
                Slider.value += 0.05f;
				int newScore = PlayerPrefs.GetInt ("NewScore");
				float droptime=PlayerPrefs.GetFloat ("droptime");
				// Points are 500 plus a bonus of 500 minus timescore times droptime, truncated:
				// timescore 150 and droptime 2 add 500 + 200 = 700, and a droptime above about
				// 3.33 makes the bonus negative. The cap is tested on the score before this
				// landing's points are added.
				if (newScore < 9999999) {
					PlayerPrefs.SetInt ("NewScore", (newScore + 500) + (500 - (int)(timescore * droptime)));
				}
				if (newScore >= 9999999) {
				    PlayerPrefs.SetInt ("NewScore", 9999999);            
				}
				PlayerPrefs.SetInt ("rights", right + 1);
               

				if (spriteBOxH) {
					Vector3 rightPos=new Vector3(this.gameObject.transform.position.x+2.21f,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
                    Vector3 leftPos=new Vector3(this.gameObject.transform.position.x-2.21f,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
                    Instantiate(part[1], leftPos, Quaternion.Euler(new Vector3(0f, 180, 0f)));
                    Instantiate(part[1], rightPos, Quaternion.Euler(new Vector3(0f, 0, 0f)));
                }
           
				if (!spriteBOxH) {
                    Instantiate(part[0], this.gameObject.transform.position, Quaternion.Euler(new Vector3(0f, 180, 0f)));
                    Instantiate(part[0], this.gameObject.transform.position, Quaternion.Euler(new Vector3(0f, 0, 0f)));
                }
			  
				// spriteBOx blocks sit 1.4175 above BoxY and, with spriteBO2, set spriteboxOn for
				// the next block. An ordinary block with firstBOx clears that flag and sits 0.8
				// above, one without firstBOx keeps its position while the flag is set, and with
				// the flag clear it sits 5.67 above.
				if (spriteBOx) {
					transform.position = new Vector3 (transform.position.x, y + 1.4175f, transform.position.z);
					if (spriteBO2) {
						PlayerPrefs.SetInt ("spriteboxOn", 1);
					}
				}
				if (!spriteBOx) {
					int box=PlayerPrefs.GetInt("spriteboxOn");
					if (box == 1&&firstBOx) {
						transform.position = new Vector3 (transform.position.x, y + 0.8f, transform.position.z);
						PlayerPrefs.SetInt("spriteboxOn",0);
					}
					if (box == 0) {
						transform.position = new Vector3 (transform.position.x, y + 5.67f, transform.position.z);
					}
				}
                PlayerPrefs.SetFloat("BoxY", transform.position.y);

                if (!spriteBOxH) {
					boxcontrols.transform.position = new Vector3 (boxcontrols.transform.position.x, transform.position.y + 5.67f, boxcontrols.transform.position.z);
				}
				if (spriteBOxH) {
					boxcontrols.transform.position = new Vector3 (boxcontrols.transform.position.x, transform.position.y + 0.67f, boxcontrols.transform.position.z);
				}
                
                drop = true;
            }
			if (publicThing.EnableVibrate) {
				Handheld.Vibrate ();
			}
        }                          
	}
	//鍵盤和觸碰狀態
	void MobileInput ()
	{	 

		// GetKeyUp acts once per release; left adds 90 and right subtracts 90, and both are
		// ignored while keyon, drop or canuse is set.
		if (!keyon&&!drop) {
			if (Input.GetKeyUp ("left") && !canuse) {
				if (PlayerPrefs.GetInt ("EffectAudioOff") == 0) {
					this.gameObject.GetComponent<AudioSource>().clip = sound[1];
					this.gameObject.GetComponent<AudioSource>().Play();
				}
				rotation += 90;
				if (rotation >= 360) {
					rotation = 0;
				}
				if (!spriteBOxH) {
					qTo = Quaternion.Euler(0, rotation, 0);
				}
				if (spriteBOxH) {
					qTo = Quaternion.Euler(270f, rotation, 0);
				}
			}

			if (Input.GetKeyUp ("right") && !canuse) {
				if (PlayerPrefs.GetInt ("EffectAudioOff") == 0) {
					this.gameObject.GetComponent<AudioSource>().clip = sound[1];
					this.gameObject.GetComponent<AudioSource>().Play();
				}
				rotation -= 90;
				if (rotation < 0) {
					rotation = 270;
				}
				if (!spriteBOxH) {
					qTo = Quaternion.Euler(0, rotation, 0);
				}
				if (spriteBOxH) {
					qTo = Quaternion.Euler(270f, rotation, 0);
				}

			}
		}
		transform.rotation = Quaternion.RotateTowards (transform.rotation, qTo, speeda * Time.deltaTime*10);
		if (Input.GetKeyUp ("down")) {
			dropGravity ();
		}
		if (Input.touchCount <= 0) {
			return;
		}
		// Only one-finger gestures count, and turns and drops also need timer_o at most 3; the
		// larger of the horizontal and vertical deltas picks the gesture, and equal deltas do
		// nothing. Example: from (500, 800) to (520, 300) the vertical delta 500 wins and, as
		// screen Y grows upward, the finger moved down, so the block drops.
		if (Input.touchCount == 1) {
			if (Input.touches [0].phase == TouchPhase.Began) {
				m_screenPos = Input.touches [0].position;		//螢幕座標
			}
			if (Input.touches [0].phase == TouchPhase.Ended) {
				pos = Input.touches [0].position;//手機的螢幕座標

				if (!canuse&&!keyon) {
					if (Mathf.Abs (m_screenPos.x - pos.x) > Mathf.Abs (m_screenPos.y - pos.y)) {
						if (!keyon&& !drop) {
							if (m_screenPos.x > pos.x&&timer_o <= 3) {//向量手機往左
								if (PlayerPrefs.GetInt ("EffectAudioOff") == 0) {
									this.gameObject.GetComponent<AudioSource>().clip = sound[1];
									this.gameObject.GetComponent<AudioSource>().Play();
								}
								rotation += 90;
								if (rotation >= 360) {
									rotation = 0;
								}
								if (!spriteBOxH) {
									qTo = Quaternion.Euler(0, rotation, 0);
								}
								if (spriteBOxH) {
									qTo = Quaternion.Euler(270f, rotation, 0);
								}
							} else if (m_screenPos.x < pos.x&&timer_o <= 3) {//向量手機往右
								if (PlayerPrefs.GetInt ("EffectAudioOff") == 0) {
									this.gameObject.GetComponent<AudioSource>().clip = sound[1];
									this.gameObject.GetComponent<AudioSource>().Play();
								}
								rotation -= 90;
								if (rotation < 0) {
									rotation = 270;
								}
								if (!spriteBOxH) {
									qTo = Quaternion.Euler(0, rotation, 0);
								}
								if (spriteBOxH) {
									qTo = Quaternion.Euler(270f, rotation, 0);
								}
							}

						}
					} else if (Mathf.Abs (m_screenPos.x - pos.x) < Mathf.Abs (m_screenPos.y - pos.y)) {
						if (m_screenPos.y < pos.y) {//向量手機往上

						} else if (m_screenPos.y > pos.y&&timer_o <= 3) {//向量手機往下
							dropGravity ();
						}
					}
				}
			}
		}
	}




}
