/*
 * Runs a shooting-range scene: an IMGUI menu lists up to four exercises with best scores,
 * achievement marks and touchpad sensitivity sliders, and a HUD is drawn while an exercise runs. A
 * menu START press calls LoadTarget, which spawns the target and weapon and schedules
 * StartExercise two seconds later. StartExercise loads the exercise's count into caseVal and sets
 * actionCounter to 1. Update then watches that count and Escape, and when the count runs out it
 * schedules Return2menu, which records the best score through AchivmentControl. Scores, counts and
 * start tallies are held XORed with random keys, and UnloadRange writes the results and settings
 * to PlayerPrefs.
 */
using UnityEngine;
using System;

[System.Serializable]
public class LevelManager : MonoBehaviour
{
	public string LevelsName = "firing_range_loader";
	public Camera cameraMain;
	public AudioSource dinamic;
	public AudioSource dinamic2;
	public AudioClip finishSiren;
	public AudioListener List;
	/// <summary>
	/// Scene phase shared with other scripts: 0 shows the menu, 1 means an exercise is running and
	/// being checked in Update, and 10 covers the loading and finishing gaps in between. Any value
	/// above 0 draws the HUD instead of the menu.
	/// </summary>
	[NonSerialized]
	public static int actionCounter;
	/// <summary>
	/// Fire mode toggled in OnGUI: 1 draws semiTexture and 2 draws autoTexture. Each START press
	/// resets it to 1.
	/// </summary>
	[NonSerialized]
	public static int fireTip = 1;
	private int reloadFlagtrigger;
	public string gunName = "Glock-19";
	[NonSerialized]
	public static int playerFRscore;
	/// <summary>
	/// These per-exercise fields are read only in Awake, where they seed the encoded best scores
	/// and start tallies; nothing else in this class assigns them.
	/// </summary>
	private int playerFRscore1;
	private int bestFRscore1;
	private int endExirsist1;
	private int playerFRscore2;
	private int bestFRscore2;
	private int endExirsist2;
	private int playerFRscore3;
	private int bestFRscore3;
	private int endExirsist3;
	private int playerFRscore4;
	private int bestFRscore4;
	private int endExirsist4;
	/// <summary>
	/// HUD counter drawn in the centre slot; it is cleared in Start, in Return2menu and by the
	/// Escape reset.
	/// </summary>
	[NonSerialized]
	public static int hitPoint;
	[NonSerialized]
	public static int caseCount;
	/// <summary>
	/// Counter drawn at the top right of the HUD; it is cleared whenever a run starts or ends here.
	/// </summary>
	[NonSerialized]
	public static int hitCount;
	[NonSerialized]
	public static int caseLeft;
	[NonSerialized]
	public static int reloadFlag;
	/// <summary>
	/// Reset along with the timer digits but never read in this class.
	/// </summary>
	private float actionDelley = 0.0f;
	/// <summary>
	/// Seconds accumulated in Update. It cycles back to 0 after passing 1 s, and the fire-mode
	/// toggle also sets it to 0. Both the Escape unload (needs &gt; 0.2) and the fire-mode toggle
	/// (needs &gt; 0.05) gate on it.
	/// </summary>
	private float buttonDelley = 0.0f;
	/// <summary>
	/// Target prefabs indexed by targetIndex. The menu shows a row only when Target.Length exceeds
	/// that row's index, so it supports at most four rows.
	/// </summary>
	public GameObject[] Target = new GameObject[1];
	/// <summary>
	/// Count loaded into caseVal when the exercise at the same index starts. It must have at least
	/// as many entries as Target, or StartExercise indexes past its end.
	/// </summary>
	public int[] TarHitCouter = new int[1];
	/// <summary>
	/// Exercise chosen by the last START press (0 to 3). Both LoadTarget and AchivmentControl use
	/// it.
	/// </summary>
	private int targetIndex;
	/// <summary>
	/// Best-score thresholds. When an exercise's stored best reaches its threshold,
	/// AchivmentControl sets the matching achivFlag.
	/// </summary>
	public int achivPoint1 = 100;
	public int achivPoint2 = 100;
	public int achivPoint3 = 100;
	public int achivPoint4 = 100;
	private int achivFlag;
	/// <summary>
	/// Each flag is 1 once its exercise earned the achievement. The flags draw the menu check marks
	/// and are saved as a comma list by UnloadRange.
	/// </summary>
	private int achivFlag1;
	private int achivFlag2;
	private int achivFlag3;
	private int achivFlag4;
	public Material localSkybox;
	/// <summary>
	/// Skybox in effect before Start swapped in localSkybox; UnloadRange puts it back.
	/// </summary>
	private Material savedSkybox;
	public GameObject FPCweapon;
	[NonSerialized]
	public static float invFlag = 1f;
	[NonSerialized]
	public static int fpcIndex;
	public int weaponK;
	[NonSerialized]
	public static int magazine;
	[NonSerialized]
	public static float mouseSens;
	[NonSerialized]
	public static float mouseSens2;
	/// <summary>
	/// Timer digits shown as min_10 min_1 : sec_10 sec_1. Timer derives them from
	/// T_SET_MANAGER.timeLeft.
	/// </summary>
	private int sec_1;
	private int sec_10;
	private int min_1;
	private int min_10;
	/// <summary>
	/// Toggled by the HUD pause button. While true, OnGUI holds Time.timeScale at 0 and draws the
	/// controls sheet.
	/// </summary>
	public bool pause;
	[NonSerialized]
	public GUIStyle tabloGameInfo;
	[NonSerialized]
	public GUIStyle tabloGameInfo2;
	[NonSerialized]
	public GUIStyle tabloHelpinfo;
	public Rect menuButton1;
	public Rect menuButton2;
	public Rect menuButton3;
	public Rect menuButton4;
	public Rect menuButton5;
	public Rect menuButton6;
	public Rect menuButton7;
	public Rect menuWeaponButton1;
	public Rect menuWeaponButton2;
	public Rect fireTipButton1;
	public Rect fireTipButton2;
	[NonSerialized]
	public GUIStyle buttonText1;
	[NonSerialized]
	public GUIStyle buttonText2;
	[NonSerialized]
	public GUIStyle buttonText3;
	public Texture2D iconTexture1;
	public Texture2D iconTexture2;
	public Texture2D iconTexture3;
	public Texture2D iconTexture4;
	public Texture2D iconTexture5;
	public Texture2D iconTexture6;
	public string langvage;
	/// <summary>
	/// Base indices into TargertInfo.buttonInfo for the four rows. The Russian branch reads the
	/// entry 20 slots further on.
	/// </summary>
	public int info_index1 = 0;
	public int info_index2 = 1;
	public int info_index3 = 2;
	public int info_index4 = 3;
	[NonSerialized]
	public GUIStyle menuInfo1;
	[NonSerialized]
	public GUIStyle menuInfo2;
	[NonSerialized]
	public GUIStyle menuInfo3;
	[NonSerialized]
	public GUIStyle menuInfo4;
	[NonSerialized]
	public GUIStyle menuInfo5;
	public Texture2D menuTexture1;
	public Texture2D menuTexture2;
	public Texture2D menuTexture3;
	public Texture2D menuTexture3R;
	public Texture2D menuTexture4;
	public Texture2D menuTexture5;
	public Texture2D menuTexture6;
	public Texture2D menuTexture7;
	public Texture2D menuTexture8;
	public Texture2D menuTexture9;
	public Texture2D menuTexture10;
	public Texture2D menuTexture11;
	public Texture2D semiTexture;
	public Texture2D autoTexture;
	/// <summary>
	/// Scale factors against a 1024×600 layout. Most rectangles and font sizes use pH; only
	/// menuInfo5's font uses pW.
	/// </summary>
	private float pH;
	private float pW;
	/// <summary>
	/// Random key (0–99) that scoreVal is XORed with; exirsisVal1–4 share it. It is public static,
	/// so every read or write of scoreVal must XOR with this key, e.g. a score of 7 stored under
	/// key 5 is 2, and 2 ^ 5 gives 7 back.
	/// </summary>
	[NonSerialized]
	public static int scoreKey1;
	/// <summary>
	/// Key paired with caseVal, the remaining count checked in Update and drawn bottom-left on the
	/// HUD.
	/// </summary>
	[NonSerialized]
	public static int scoreKey2;
	/// <summary>
	/// Key shared by bestVal1–4. Every comparison and display first XORs it back out.
	/// </summary>
	private int scoreKey3;
	[NonSerialized]
	public static int scoreVal;
	[NonSerialized]
	public static int caseVal;
	/// <summary>
	/// Best score per exercise, stored XORed with scoreKey3.
	/// </summary>
	private int bestVal1;
	private int bestVal2;
	private int bestVal3;
	private int bestVal4;
	/// <summary>
	/// Number of times each exercise was started, XORed with scoreKey1. The START button stays only
	/// while the decoded tally is 2 or less, so from zero it allows three starts before the row
	/// switches to showing the best score.
	/// </summary>
	private int exirsisVal1;
	private int exirsisVal2;
	private int exirsisVal3;
	private int exirsisVal4;

	public virtual void Awake()
	{
		// At 1200×1920 pixels, pH is 1200 / 600 = 2, so a 40 * pH font below becomes 80.
		pH = Screen.height / 600.0f;
		pW = Screen.width / 1024.0f;
		// The listener stays off until Start turns it on again.
		List.enabled = false;
		// Random.Range with int arguments excludes the upper bound, so each key is 0 to 99. Keys
		// change every time the scene object wakes.
		scoreKey1 = UnityEngine.Random.Range(0, 100);
		scoreKey2 = UnityEngine.Random.Range(0, 100);
		scoreKey3 = UnityEngine.Random.Range(0, 100);
		// Encode the starting values under fresh keys. Everything below decodes with the same key
		// pairing, so a field encoded here with one key must not be read with another.
		scoreVal = playerFRscore ^ scoreKey1;
		caseVal = caseLeft ^ scoreKey2;
		bestVal1 = bestFRscore1 ^ scoreKey3;
		bestVal2 = bestFRscore2 ^ scoreKey3;
		bestVal3 = bestFRscore3 ^ scoreKey3;
		bestVal4 = bestFRscore4 ^ scoreKey3;
		exirsisVal1 = endExirsist1 ^ scoreKey1;
		exirsisVal2 = endExirsist2 ^ scoreKey1;
		exirsisVal3 = endExirsist3 ^ scoreKey1;
		exirsisVal4 = endExirsist4 ^ scoreKey1;
		mouseSens = PlayerPrefs.GetFloat("mouseSens _shooting_range");
		mouseSens2 = PlayerPrefs.GetFloat("mouseSens2 _shooting_range");

		// A missing PlayerPrefs float reads as 0, and so does a slider dragged fully left. Either
		// case restores both defaults, 5 and 3.
		if (mouseSens == 0 || mouseSens2 == 0)
		{
			mouseSens = 5;
			mouseSens2 = 3;
		}

		tabloGameInfo = new GUIStyle();
		tabloGameInfo.fontSize = 24;
		tabloGameInfo.normal.textColor = Color.white;
		tabloGameInfo.fontStyle = FontStyle.Normal;
		tabloGameInfo.alignment = TextAnchor.MiddleCenter;
		tabloGameInfo2 = new GUIStyle();
		tabloGameInfo2.fontSize = 25;
		tabloGameInfo2.normal.textColor = Color.yellow;
		tabloGameInfo2.fontStyle = FontStyle.Normal;
		tabloGameInfo2.alignment = TextAnchor.MiddleCenter;
		tabloHelpinfo = new GUIStyle();
		tabloHelpinfo.fontSize = 16;
		tabloHelpinfo.normal.background = menuTexture8;
		tabloHelpinfo.normal.textColor = Color.white;
		tabloHelpinfo.fontStyle = FontStyle.Normal;
		tabloHelpinfo.alignment = TextAnchor.UpperCenter;
		menuInfo1 = new GUIStyle();
		menuInfo1.fontSize = 32;
		menuInfo1.normal.textColor = Color.white;
		menuInfo1.fontStyle = FontStyle.Bold;
		menuInfo1.alignment = TextAnchor.MiddleLeft;
		menuInfo2 = new GUIStyle();
		menuInfo2.fontSize = 32;
		menuInfo2.normal.textColor = Color.black;
		menuInfo2.fontStyle = FontStyle.Bold;
		menuInfo2.alignment = TextAnchor.MiddleLeft;
		menuInfo3 = new GUIStyle();
		menuInfo3.fontSize = 24;
		menuInfo3.normal.textColor = Color.white;
		menuInfo3.fontStyle = FontStyle.Bold;
		menuInfo3.alignment = TextAnchor.MiddleLeft;
		menuInfo4 = new GUIStyle();
		menuInfo4.fontSize = 24;
		menuInfo4.normal.textColor = Color.black;
		menuInfo4.fontStyle = FontStyle.Bold;
		menuInfo4.alignment = TextAnchor.MiddleLeft;
		menuInfo5 = new GUIStyle();
		menuInfo5.fontSize = 14;
		menuInfo5.normal.textColor = Color.white;
		menuInfo5.fontStyle = FontStyle.Normal;
		menuInfo5.alignment = TextAnchor.UpperLeft;
		buttonText1 = new GUIStyle();
		buttonText1.fontSize = 19;
		buttonText1.normal.background = menuTexture9;
		buttonText1.normal.textColor = Color.yellow;
		buttonText1.hover.background = menuTexture10;
		buttonText1.hover.textColor = Color.white;
		buttonText1.fontStyle = FontStyle.Normal;
		buttonText1.alignment = TextAnchor.MiddleCenter;
		buttonText2 = new GUIStyle();
		buttonText2.normal.background = menuTexture11;
		buttonText3 = new GUIStyle();
		// These overwrite the fixed sizes above with screen-scaled ones. At the 1024×600 reference
		// both scales are 1, so tabloGameInfo ends at 40 rather than 24.
		tabloGameInfo.fontSize = (int)(40 * pH);
		menuInfo5.fontSize = (int)(23 * pW);
		menuInfo4.fontSize = (int)(24 * pH);
		menuInfo3.fontSize = (int)(24 * pH);
		menuInfo1.fontSize = (int)(32 * pH);
		menuInfo2.fontSize = (int)(32 * pH);
		tabloGameInfo2.fontSize = (int)(20 * pH);
	}

	public virtual void Start()
	{
		// Encoded zero: scoreVal ^ scoreKey1 decodes to 0.
		scoreVal = 0 ^ scoreKey1;
		hitPoint = 0;
		cameraMain.enabled = true;
		List.enabled = true;
		langvage = PlayerPrefs.GetString("lang");
		// Saved here so UnloadRange can restore the scene's previous skybox.
		savedSkybox = RenderSettings.skybox;
		RenderSettings.skybox = localSkybox;

		// Stored volumes are applied only when a version string has been saved. Otherwise the
		// sources keep their inspector volumes rather than reading 0 from missing keys.
		if (PlayerPrefs.GetString("shooting_version") != string.Empty)
		{
			dinamic.volume = PlayerPrefs.GetFloat("shooting_music");
			dinamic2.volume = PlayerPrefs.GetFloat("shooting_sound");
		}
	}

	public virtual void Update()
	{
		// Between 0.5 and 1 s reloadFlagtrigger is 1. Past 1 s both it and the accumulator return
		// to 0, so the cycle repeats about once a second.
		buttonDelley += Time.deltaTime;

		if (buttonDelley > 0.5f)
		{
			reloadFlagtrigger = 1;

			if (buttonDelley > 1)
			{
				reloadFlagtrigger = 0;
				buttonDelley = 0;
			}
		}

		Timer();

		// The exercise ends when the decoded remaining count reaches 0 or below. Setting
		// actionCounter to 10 stops this check from firing again during the five seconds before
		// Return2menu runs.
		if (actionCounter == 1 && (caseVal ^ scoreKey2) <= 0)
		{
			dinamic2.clip = finishSiren;
			dinamic2.Play();
			actionCounter = 10;
			Invoke("Return2menu", 5);
		}

		if (actionCounter == 1)
		{

			// Escape or the touch BACK button abandons the run without calling AchivmentControl,
			// so the score from that run is not compared with the best.
			if (Input.GetKey(KeyCode.Escape) || Mlook.get_btn_state(Mlook.BTN.BACK) == TOUCH_BTN_STATE.PRESSED)
			{
				List.enabled = true;
				cameraMain.enabled = true;
				dinamic.enabled = true;
				pause = false;
				Time.timeScale = 1;
				Mlook.paus = false;
				hitCount = 0;
				actionCounter = 0;
				caseCount = 0;
				caseVal = 0 ^ scoreKey2;
				// Zeroing buttonDelley also keeps the Escape check below from unloading the range
				// in this same frame. It fires only if the key is still held after 0.2 s more.
				actionDelley = 0;
				buttonDelley = 0;
				sec_1 = 0;
				sec_10 = 0;
				min_1 = 0;
				min_10 = 0;
			}
		}

		// Only in the menu phase, and only after buttonDelley passes 0.2 s, so a held key does not
		// unload at once.
		if (Input.GetKey(KeyCode.Escape) && actionCounter == 0 && buttonDelley > 0.2f)
			UnloadRange();
	}

	/// <summary>
	/// Decodes the best and current score for the exercise in targetIndex and keeps the larger as
	/// the new best, re-encoded under scoreKey3. It then flags the achievement once that best
	/// reaches the exercise's threshold. Example: best 90, run score 120, achivPoint1 100 gives
	/// bestVal1 = 120 ^ scoreKey3 and achivFlag1 = 1. A tie also rewrites the best, to the same
	/// value.
	/// </summary>
	public virtual void AchivmentControl()
	{
		if (targetIndex == 0)
		{
			if ((bestVal1 ^ scoreKey3) <= (scoreVal ^ scoreKey1))
			{
				// XOR with scoreKey1 decodes the run score and XOR with scoreKey3 re-encodes it
				// for storage.
				bestVal1 = scoreVal ^ scoreKey1 ^ scoreKey3;
			}

			if ((bestVal1 ^ scoreKey3) >= achivPoint1)
			{
				achivFlag = 1;
				achivFlag1 = 1;
			}
		}

		if (targetIndex == 1)
		{
			if ((bestVal2 ^ scoreKey3) <= (scoreVal ^ scoreKey1))
			{
				bestVal2 = scoreVal ^ scoreKey1 ^ scoreKey3;
			}

			if ((bestVal2 ^ scoreKey3) >= achivPoint2)
			{
				achivFlag = 1;
				achivFlag2 = 1;
			}
		}

		if (targetIndex == 2)
		{
			if ((bestVal3 ^ scoreKey3) <= (scoreVal ^ scoreKey1))
			{
				bestVal3 = scoreVal ^ scoreKey1 ^ scoreKey3;
			}

			if ((bestVal3 ^ scoreKey3) >= achivPoint3)
			{
				achivFlag = 1;
				achivFlag3 = 1;
			}
		}

		if (targetIndex == 3)
		{
			if ((bestVal4 ^ scoreKey3) <= (scoreVal ^ scoreKey1))
			{
				bestVal4 = scoreVal ^ scoreKey1 ^ scoreKey3;
			}

			if ((bestVal4 ^ scoreKey3) >= achivPoint4)
			{
				achivFlag = 1;
				achivFlag4 = 1;
			}
		}
	}

	/// <summary>
	/// Writes the achievement flags as "a,b,c,d" (for example "1,0,0,1"), the unload marker, both
	/// sensitivities, and the sum of the four decoded best scores. It then restores the saved
	/// skybox. It is reached from the menu exit button or from Escape in the menu phase.
	/// </summary>
	public virtual void UnloadRange()
	{
		PlayerPrefs.SetString("shooting_range_achievements", achivFlag1.ToString() + "," + achivFlag2.ToString() + "," + achivFlag3.ToString() + "," + achivFlag4.ToString());
		PlayerPrefs.SetInt("unload_shooting_range", 1);
		PlayerPrefs.SetFloat("mouseSens _shooting_range", mouseSens);
		PlayerPrefs.SetFloat("mouseSens2 _shooting_range", mouseSens2);
		PlayerPrefs.SetInt("score", (bestVal4 ^ scoreKey3) + (bestVal3 ^ scoreKey3) + (bestVal2 ^ scoreKey3) + (bestVal1 ^ scoreKey3));
		RenderSettings.skybox = savedSkybox;
	}

	/// <summary>
	/// Scheduled by Update five seconds after the siren. It records the run through
	/// AchivmentControl before the counters are cleared, re-enables the menu camera, music and
	/// listener, and returns both this manager and T_SET_MANAGER to phase 0.
	/// </summary>
	public virtual void Return2menu()
	{
		pause = false;
		cameraMain.enabled = true;
		dinamic.enabled = true;
		AchivmentControl();
		actionCounter = 0;
		T_SET_MANAGER.actionCounter = 0;
		T_SET_MANAGER.timeLeft = 0;
		sec_1 = 0;
		sec_10 = 0;
		min_1 = 0;
		min_10 = 0;
		hitCount = 0;
		caseCount = 0;
		actionDelley = 0;
		List.enabled = true;
		hitPoint = 0;
	}

	/// <summary>
	/// Resets the run state and turns off the menu camera, listener and music so the spawned
	/// weapon's view takes over. It then spawns the chosen target at this object's pose and the
	/// weapon at a fixed point, and starts the exercise two seconds later.
	/// </summary>
	public virtual void LoadTarget()
	{
		pause = false;
		sec_1 = 0;
		sec_10 = 0;
		min_1 = 0;
		min_10 = 0;
		scoreVal = 0 ^ scoreKey1;
		achivFlag = 0;
		reloadFlag = 0;
		T_SET_MANAGER.actionCounter = 0;
		hitCount = 0;
		List.enabled = false;
		cameraMain.enabled = false;
		dinamic.enabled = false;
		// Target[targetIndex] must be assigned; the menu only offers indices below Target.Length.
		Instantiate(this.Target[targetIndex], this.transform.position, this.transform.rotation);
		GameObject weapon = (GameObject)Instantiate(FPCweapon, new Vector3(0.0f, 1.09f, -5.4f), this.transform.rotation);
		Quaternion rotation = weapon.transform.rotation;
		// Replacing the Euler angles discards the copied transform rotation, so the weapon always
		// faces 180° about Y whatever this object's orientation.
		rotation.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
		weapon.transform.rotation = rotation;
		Invoke("StartExercise", 2);
	}

	/// <summary>
	/// Plays the siren, loads the selected exercise's count from TarHitCouter encoded under
	/// scoreKey2, and sets actionCounter to 1 so Update starts checking for the end of the run.
	/// </summary>
	public virtual void StartExercise()
	{
		List.enabled = false;
		dinamic2.clip = finishSiren;
		dinamic2.Play();
		caseVal = TarHitCouter[targetIndex] ^ scoreKey2;
		actionCounter = 1;
	}

	/// <summary>
	/// Converts T_SET_MANAGER.timeLeft into four digits by subtracting what the higher digits
	/// already hold. Only one ten-second carry happens per call, so a jump catches up over several
	/// frames. Example: from all zero with 75 s, sec_10 climbs one step per frame until it wraps to
	/// min_1 = 1; then 75 - 60 = 15 gives sec_10 = 1, and the next frame leaves sec_1 = 5, shown as
	/// 01:15.
	/// </summary>
	public virtual void Timer()
	{
		sec_1 = (int)Mathf.Round(T_SET_MANAGER.timeLeft) - sec_10 * 10 - min_1 * 60 - min_10 * 600;

		if (sec_1 >= 10)
		{
			// On the frame a carry happens the units digit reads 0. The next call recomputes it
			// from the updated higher digits.
			sec_1 = 0;
			sec_10++;

			if (sec_10 >= 6)
			{
				sec_10 = 0;
				min_1++;

				if (min_1 >= 10)
				{
					min_1 = 0;
					min_10++;

					// Minutes wrap from 59 back to 00.
					if (min_10 >= 6)
						min_10 = 0;
				}
			}
		}
	}

	/// <summary>
	/// The menu is drawn in phase 0 and the HUD whenever actionCounter is above 0, including the
	/// loading and finishing gaps. OnGUI can run several times per frame, so per-frame work here
	/// repeats.
	/// </summary>
	public virtual void OnGUI()
	{
		if (actionCounter == 0)
		{
			// Background, top and bottom bars, the right-hand panel, then one three-piece strip
			// per exercise row at y = 72, 184, 296 and 408 (× pH).
			GUI.DrawTextureWithTexCoords(new Rect(0, 0, Screen.width, Screen.height), menuTexture5, new Rect(0, 0, 1, 1));
			GUI.DrawTextureWithTexCoords(new Rect(0, 0, Screen.width, 50 * pH), menuTexture6, new Rect(0, 0, 1, 1));
			GUI.DrawTextureWithTexCoords(new Rect(0, Screen.height - 50 * pH, Screen.width, 50 * pH), menuTexture6, new Rect(0, 0, 1, 1));
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width - 256 * pH, 0, 256 * pH, 256 * pH), menuTexture2, new Rect(0, 0, 1, 1));
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width - 256 * pH, 256 * pH, 256 * pH, 344 * pH), menuTexture4, new Rect(0, 0, 1, 1));
			GUI.DrawTextureWithTexCoords(new Rect(200 * pH, 72 * pH, (Screen.width - 540 * pH) - 38 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.007f, 0.5f, 0.382f));
			GUI.DrawTextureWithTexCoords(new Rect(38 * pH, 72 * pH, 256 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.6091f, 0.992f, 0.382f));
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width - 545 * pH, 72 * pH, 256 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.007f, 0.992f, 0.382f));

			if (achivFlag1 == 1)
				GUI.DrawTextureWithTexCoords(new Rect(74 * pH, 103 * pH, 32 * pH, 32 * pH), menuTexture7, new Rect(0, 0, 1, 1));

			GUI.DrawTextureWithTexCoords(new Rect(200 * pH, 184 * pH, (Screen.width - 540 * pH) - 38 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.007f, 0.5f, 0.382f));
			GUI.DrawTextureWithTexCoords(new Rect(38 * pH, 184 * pH, 256 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.6091f, 0.992f, 0.382f));
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width - 545 * pH, 184 * pH, 256 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.007f, 0.992f, 0.382f));

			if (achivFlag2 == 1)
				GUI.DrawTextureWithTexCoords(new Rect(74 * pH, 215 * pH, 32 * pH, 32 * pH), menuTexture7, new Rect(0, 0, 1, 1));

			GUI.DrawTextureWithTexCoords(new Rect(200 * pH, 296 * pH, (Screen.width - 540 * pH) - 38 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.007f, 0.5f, 0.382f));
			GUI.DrawTextureWithTexCoords(new Rect(38 * pH, 296 * pH, 256 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.6091f, 0.992f, 0.382f));
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width - 545 * pH, 296 * pH, 256 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.007f, 0.992f, 0.382f));

			if (achivFlag3 == 1)
				GUI.DrawTextureWithTexCoords(new Rect(74 * pH, 328 * pH, 32 * pH, 32 * pH), menuTexture7, new Rect(0, 0, 1, 1));

			GUI.DrawTextureWithTexCoords(new Rect(200 * pH, 408 * pH, (Screen.width - 540 * pH) - 38 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.007f, 0.5f, 0.382f));
			GUI.DrawTextureWithTexCoords(new Rect(38 * pH, 408 * pH, 256 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.6091f, 0.992f, 0.382f));
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width - 545 * pH, 408 * pH, 256 * pH, 98 * pH), menuTexture1, new Rect(0.003f, 0.007f, 0.992f, 0.382f));

			if (achivFlag4 == 1)
				GUI.DrawTextureWithTexCoords(new Rect(74 * pH, 440 * pH, 32 * pH, 32 * pH), menuTexture7, new Rect(0, 0, 1, 1));

			// Each row's description and goal line is shown only while that exercise still offers
			// START.
			if (langvage.Equals("ru"))
			{
				if (Target.Length > 0 && (exirsisVal1 ^ scoreKey1) <= 2)
				{
					GUI.Label(new Rect(140 * pH, 84 * pH, 400 * pH, 70 * pH), TargertInfo.buttonInfo[info_index1 + 20], menuInfo5);
					GUI.Label(new Rect(140 * pH, 139 * pH, 400 * pH, 20 * pH), " Получи " + this.achivPoint1.ToString() + " очков  для ачивмента", menuInfo5);
				}

				if (Target.Length > 1 && (exirsisVal2 ^ scoreKey1) <= 2)
				{
					GUI.Label(new Rect(140 * pH, 196 * pH, 400 * pH, 70 * pH), TargertInfo.buttonInfo[info_index2 + 20], menuInfo5);
					GUI.Label(new Rect(140 * pH, 251 * pH, 400 * pH, 20 * pH), " Получи " + this.achivPoint2.ToString() + " очков  для ачивмента", menuInfo5);
				}

				if (Target.Length > 2 && (exirsisVal3 ^ scoreKey1) <= 2)
				{
					GUI.Label(new Rect(140 * pH, 308 * pH, 400 * pH, 70 * pH), TargertInfo.buttonInfo[info_index3 + 20], menuInfo5);
					GUI.Label(new Rect(140 * pH, 363 * pH, 400 * pH, 20 * pH), " Получи " + this.achivPoint3.ToString() + " очков  для ачивмента", menuInfo5);
				}

				if (Target.Length > 3 && (exirsisVal4 ^ scoreKey1) <= 2)
				{
					GUI.Label(new Rect(140 * pH, 420 * pH, 400 * pH, 70 * pH), TargertInfo.buttonInfo[info_index4 + 20], menuInfo5);
					GUI.Label(new Rect(140 * pH, 475 * pH, 400 * pH, 20 * pH), " Получи " + this.achivPoint4.ToString() + " очков  для ачивмента", menuInfo5);
				}

				// The same text drawn twice, one pixel apart, in black then white, gives a
				// drop-shadow.
				GUI.Label(new Rect(61 * pH, Screen.height - 48 * pH, 500 * pH, 50 * pH), "ВЫЙТИ ИЗ ТИРА", menuInfo4);
				GUI.Label(new Rect(60 * pH, Screen.height - 49 * pH, 500 * pH, 50 * pH), "ВЫЙТИ ИЗ ТИРА", menuInfo3);
				GUI.Label(new Rect(Screen.width - 208 * pH, 275 * pH, 160 * pH, 50 * pH), "ЧУВСТВИТЕЛЬНОСТЬ\n" + " ТАЧПАДА ", tabloGameInfo2);
				GUI.Label(new Rect(Screen.width - 208 * pH, 366 * pH, 160 * pH, 75 * pH), "ЧУВСТВИТЕЛЬНОСТЬ\n" + "   ТАЧПАДА ПРИ\n" + "  ПРИЦЕЛИВАНИИ", tabloGameInfo2);
			}
			else
			{
				if (Target.Length > 0 && (exirsisVal1 ^ scoreKey1) <= 2)
				{
					GUI.Label(new Rect(140 * pH, 84 * pH, 400 * pH, 70 * pH), TargertInfo.buttonInfo[info_index1], menuInfo5);
					GUI.Label(new Rect(140 * pH, 139 * pH, 400 * pH, 20 * pH), " Earn " + this.achivPoint1.ToString() + " points for achievement", menuInfo5);
				}

				if (Target.Length > 1 && (exirsisVal2 ^ scoreKey1) <= 2)
				{
					GUI.Label(new Rect(140 * pH, 196 * pH, 400 * pH, 70 * pH), TargertInfo.buttonInfo[info_index2], menuInfo5);
					GUI.Label(new Rect(140 * pH, 251 * pH, 400 * pH, 20 * pH), " Earn " + this.achivPoint2.ToString() + " points for achievement", menuInfo5);
				}

				if (Target.Length > 2 && (exirsisVal3 ^ scoreKey1) <= 2)
				{
					GUI.Label(new Rect(140 * pH, 308 * pH, 400 * pH, 70 * pH), TargertInfo.buttonInfo[info_index3], menuInfo5);
					GUI.Label(new Rect(140 * pH, 363 * pH, 400 * pH, 20 * pH), " Earn " + this.achivPoint3.ToString() + " points for achievement", menuInfo5);
				}

				if (Target.Length > 3 && (exirsisVal4 ^ scoreKey1) <= 2)
				{
					GUI.Label(new Rect(140 * pH, 420 * pH, 400 * pH, 70 * pH), TargertInfo.buttonInfo[info_index4], menuInfo5);
					GUI.Label(new Rect(140 * pH, 475 * pH, 400 * pH, 20 * pH), " Earn " + this.achivPoint4.ToString() + " points for achievement", menuInfo5);
				}

				GUI.Label(new Rect(61 * pH, Screen.height - 48 * pH, 500 * pH, 50 * pH), "BACK TO DISASSEMBLY", menuInfo4);
				GUI.Label(new Rect(60 * pH, Screen.height - 49 * pH, 500 * pH, 50 * pH), "BACK TO DISASSEMBLY", menuInfo3);
				GUI.Label(new Rect(Screen.width - 258 * pH, 285 * pH, 260 * pH, 25 * pH), "TOUCHPAD SENSITIVITY", tabloGameInfo2);
				GUI.Label(new Rect(Screen.width - 258 * pH, 378 * pH, 260 * pH, 50 * pH), "TOUCHPAD SENSITIVITY\n  DURING AIMING", tabloGameInfo2);
				// Sum of the four decoded best scores, the same total UnloadRange saves.
				var total = (bestVal1 ^ scoreKey3) + (bestVal2 ^ scoreKey3) + (bestVal3 ^ scoreKey3) + (bestVal4 ^ scoreKey3);
				GUI.Label(new Rect(Screen.width - 258 * pH, 54 * pH, 260 * pH, 25 * pH), "TOTAL:" + total, tabloGameInfo2);
			}

			// Weapon name with the same one-pixel black shadow under white text.
			GUI.Label(new Rect(11 * pH, 1 * pH, 500 * pH, 50 * pH), gunName, menuInfo2);
			GUI.Label(new Rect(10 * pH, 0 * pH, 500 * pH, 50 * pH), gunName, menuInfo1);
			// Decoded best scores for all four exercises in a 2×2 grid at the top right.
			GUI.Label(new Rect(Screen.width - 215 * pH, 3 * pH, 90 * pH, 17 * pH), (bestVal1 ^ scoreKey3).ToString(), menuInfo5);
			GUI.Label(new Rect(Screen.width - 96 * pH, 3 * pH, 90 * pH, 17 * pH), (bestVal2 ^ scoreKey3).ToString(), menuInfo5);
			GUI.Label(new Rect(Screen.width - 215 * pH, 25 * pH, 90 * pH, 17 * pH), (bestVal3 ^ scoreKey3).ToString(), menuInfo5);
			GUI.Label(new Rect(Screen.width - 96 * pH, 25 * pH, 90 * pH, 17 * pH), (bestVal4 ^ scoreKey3).ToString(), menuInfo5);
			GUI.skin.horizontalSlider.fixedHeight = 24 * pH;
			GUI.skin.horizontalSliderThumb.fixedHeight = 24 * pH;
			GUI.skin.horizontalSliderThumb.fixedWidth = 24 * pH;
			// The slider values are written to PlayerPrefs and read straight back on every menu
			// frame, so the saved settings always match the sliders.
			mouseSens = GUI.HorizontalSlider(new Rect(Screen.width - 220 * pH, 340 * pH, 186 * pH, 48 * pH), mouseSens, 0, 10);
			mouseSens2 = GUI.HorizontalSlider(new Rect(Screen.width - 220 * pH, 455 * pH, 186 * pH, 36 * pH), mouseSens2, 0, 6);
			PlayerPrefs.SetFloat("mouseSens _shooting_range", mouseSens);
			PlayerPrefs.SetFloat("mouseSens2 _shooting_range", mouseSens2);
			mouseSens = PlayerPrefs.GetFloat("mouseSens _shooting_range");
			mouseSens2 = PlayerPrefs.GetFloat("mouseSens2 _shooting_range");

			// Exit button with no text, styled by menuTexture11.
			if (GUI.Button(new Rect(3 * pH, Screen.height - 47 * pH, 46 * pH, 46 * pH), " ", buttonText2))
				UnloadRange();

			buttonText1.fontSize = (int)(19 * pH);

			// Each START press bumps the row's encoded start tally, selects the exercise, resets
			// fire mode, and moves to phase 10 before LoadTarget. That stops the menu branch from
			// drawing on later frames.
			if (Target.Length > 0 && (exirsisVal1 ^ scoreKey1) <= 2)
			{
				if (GUI.Button(new Rect(Screen.width - 384 * pH, pH * 127, pH * 92, pH * 40), "START", buttonText1))
				{
					// Decode, add one, re-encode: a tally of 2 becomes 3, which hides this button
					// from then on.
					exirsisVal1 = ((exirsisVal1 ^ scoreKey1) + 1) ^ scoreKey1;
					targetIndex = 0;
					fireTip = 1;
					actionCounter = 10;
					LoadTarget();
				}
			}
			else if (langvage.Equals("ru"))
			{
				GUI.Label(new Rect(140 * pH, 139 * pH, 400 * pH, 20 * pH), " Лучший результат: " + (bestVal1 ^ scoreKey3).ToString(), tabloGameInfo2);
			}
			else
			{
				GUI.Label(new Rect(140 * pH, 139 * pH, 400 * pH, 20 * pH), " Best Score: " + (bestVal1 ^ scoreKey3).ToString(), tabloGameInfo2);
			}

			if (Target.Length > 1 && (exirsisVal2 ^ scoreKey1) <= 2)
			{
				if (GUI.Button(new Rect(Screen.width - 384 * pH, pH * 240, pH * 92, pH * 40), "START", buttonText1))
				{
					exirsisVal2 = ((exirsisVal2 ^ scoreKey1) + 1) ^ scoreKey1;
					targetIndex = 1;
					fireTip = 1;
					actionCounter = 10;
					LoadTarget();
				}
			}
			else if (langvage.Equals("ru"))
			{
				GUI.Label(new Rect(140 * pH, 251 * pH, 400 * pH, 20 * pH), " Лучший результат:" + (bestVal2 ^ scoreKey3).ToString(), tabloGameInfo2);
			}
			else
			{
				GUI.Label(new Rect(140 * pH, 251 * pH, 400 * pH, 20 * pH), " Best Score: " + (bestVal2 ^ scoreKey3).ToString(), tabloGameInfo2);
			}

			if (Target.Length > 2 && (exirsisVal3 ^ scoreKey1) <= 2)
			{
				if (GUI.Button(new Rect(Screen.width - 384 * pH, pH * 351, pH * 92, pH * 40), "START", buttonText1))
				{
					exirsisVal3 = ((exirsisVal3 ^ scoreKey1) + 1) ^ scoreKey1;
					targetIndex = 2;
					fireTip = 1;
					actionCounter = 10;
					LoadTarget();
				}
			}
			else if (langvage.Equals("ru"))
			{
				GUI.Label(new Rect(140 * pH, 363 * pH, 400 * pH, 20 * pH), " Лучший результат: " + (bestVal3 ^ scoreKey3).ToString(), tabloGameInfo2);
			}
			else
			{
				GUI.Label(new Rect(140 * pH, 363 * pH, 400 * pH, 20 * pH), " Best Score: " + (bestVal3 ^ scoreKey3).ToString(), tabloGameInfo2);
			}

			if (Target.Length > 3 && (exirsisVal4 ^ scoreKey1) <= 2)
			{
				if (GUI.Button(new Rect(Screen.width - 384 * pH, pH * 464, pH * 92, pH * 40), "START", buttonText1))
				{
					exirsisVal4 = ((exirsisVal4 ^ scoreKey1) + 1) ^ scoreKey1;
					targetIndex = 3;
					fireTip = 1;
					actionCounter = 10;
					LoadTarget();
				}
			}
			else if (langvage.Equals("ru"))
			{
				GUI.Label(new Rect(140 * pH, 475 * pH, 400 * pH, 20 * pH), " Лучший результат:" + (bestVal4 ^ scoreKey3).ToString(), tabloGameInfo2);
			}
			else
			{
				GUI.Label(new Rect(140 * pH, 475 * pH, 400 * pH, 20 * pH), " Best Score: " + (bestVal4 ^ scoreKey3).ToString(), tabloGameInfo2);
			}
		}

		if (actionCounter > 0)
		{
			// HUD frames cut from iconTexture1 and iconTexture2 by texture-coordinate bands. The
			// labels below sit in those frames.
			GUI.DrawTextureWithTexCoords(new Rect(0.5f * Screen.width - 80 * pH, 12 * pH, 160 * pH, 48 * pH), iconTexture1, new Rect(0, 0.695f, 1, 0.3f));
			GUI.DrawTextureWithTexCoords(new Rect(0.5f * Screen.width - 252 * pH, 12 * pH, 160 * pH, 48 * pH), iconTexture1, new Rect(0, 0.046f, 1, 0.3f));
			GUI.DrawTextureWithTexCoords(new Rect(0.5f * Screen.width + 92 * pH, 12 * pH, 160 * pH, 48 * pH), iconTexture1, new Rect(0, 0.375f, 1, 0.3f));
			GUI.DrawTextureWithTexCoords(new Rect(12 * pH, Screen.height - 60 * pH, 160 * pH, 48 * pH), iconTexture2, new Rect(0, 0, 1, 0.3f));
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width - 172 * pH, Screen.height - 60 * pH, 160 * pH, 48 * pH), iconTexture2, new Rect(0, 0.326f, 1, 0.3f));
			GUI.Label(new Rect(0.5f * Screen.width + 96 * pH, 12 * pH, 160 * pH, 48 * pH), caseCount.ToString(), tabloGameInfo);
			// Decoded score on the left, hitPoint in the centre, caseCount on the right.
			GUI.Label(new Rect(0.5f * Screen.width - 248 * pH, 12 * pH, 160 * pH, 48 * pH), (scoreVal ^ scoreKey1).ToString(), tabloGameInfo);
			GUI.Label(new Rect(0.5f * Screen.width - 80 * pH, 12 * pH, 160 * pH, 48 * pH), hitPoint.ToString(), tabloGameInfo);
			// Decoded remaining count, the value Update watches to end the run.
			GUI.Label(new Rect(94 * pH, Screen.height - 54 * pH, 58 * pH, 39 * pH), (caseVal ^ scoreKey2).ToString(), tabloGameInfo);
			GUI.Label(new Rect(Screen.width - 108 * pH, Screen.height - 60 * pH, 88 * pH, 48 * pH), min_10.ToString() + min_1.ToString() + ":" + sec_10.ToString() + sec_1.ToString(), tabloGameInfo);

			// T_SET_MANAGER reports phase 11 while it has a time bonus to show.
			if (T_SET_MANAGER.actionCounter == 11)
			{
				GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 256 * pH, 180 * pH, 50 * pH), "TIME BONUS: " + T_SET_MANAGER.timeItog, menuInfo2);
				GUI.Label(new Rect(Screen.width / 2 - 139 * pH, 255 * pH, 180 * pH, 50 * pH), "TIME BONUS: " + T_SET_MANAGER.timeItog, menuInfo1);
			}

			// Only weapons flagged with weaponK 1 offer the fire-mode toggle and its indicator.
			if (weaponK == 1)
			{
				bool btnFireMode = (Mlook.get_btn_state(Mlook.BTN.FIRE_MODE) == TOUCH_BTN_STATE.PRESSED);

				// buttonDelley grows only in Update, so resetting it here blocks a second toggle
				// from the later OnGUI passes of the same frame and from a button that is held
				// down.
				if (btnFireMode && buttonDelley > 0.05f)
				{
					if (LevelManager.fireTip == 1)
						LevelManager.fireTip = 2;
					else
						LevelManager.fireTip = 1;

					buttonDelley = 0;
				}

				GUI.DrawTextureWithTexCoords(new Rect(Screen.width - 240 * pH, Screen.height - 60 * pH, 48 * pH, 48 * pH), LevelManager.fireTip == 1 ? semiTexture : autoTexture, new Rect(0, 0, 1, 1));
			}

			// These textures are looked up by resource path on every HUD pass.
			Texture2D btnPausemenu = (Texture2D)Resources.Load("mobile/pause");
			Texture2D btnPausemenu2 = (Texture2D)Resources.Load("mobile/play");
			Texture2D btnPausemenu3 = (Texture2D)Resources.Load("mobile/breath_btn");
			Texture2D btnPausemenu4 = (Texture2D)Resources.Load("mobile/fire_btn");
			Texture2D btnPausemenu5 = (Texture2D)Resources.Load("mobile/menu_btn");
			Texture2D btnPausemenu6 = (Texture2D)Resources.Load("mobile/mode_btn");
			Texture2D btnPausemenu7 = (Texture2D)Resources.Load("mobile/reload_btn");
			Texture2D btnPausemenu8 = (Texture2D)Resources.Load("mobile/zoom_btn");
			Texture2D touchpadIcon = (Texture2D)Resources.Load("mobile/pad_icon");

			// Invisible hit area with blank text; the pause or play icon is drawn over it
			// afterwards.
			if (GUI.Button(new Rect(Screen.width / 2 + 273 * pH, 14 * pH, 86 * pH, 86 * pH), "  ", menuInfo5))
			{
				pause = !pause;
			}

			if (pause == false)
			{
				// Resuming restores normal time and releases Mlook.paus. At timeScale 0,
				// Time.deltaTime is 0, so buttonDelley stops growing while paused.
				Time.timeScale = 1;
				GUI.DrawTexture(new Rect(Screen.width / 2 + 273 * pH, 14 * pH, 86 * pH, 86 * pH), btnPausemenu);
				Mlook.paus = false;
			}
			else
			{
				// The controls sheet pairs each touch-button icon with a localized label, one row
				// every 62 × pH.
				Time.timeScale = 0;
				Mlook.paus = true;
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.menuTexture4);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 257 * pH, 0, 514 * pH, Screen.height), this.menuTexture4);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 257 * pH, 0, 514 * pH, 64 * pH), this.menuTexture9);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 214 * pH, 70 * pH, 58 * pH, 58 * pH), btnPausemenu3);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 214 * pH, 132 * pH, 58 * pH, 58 * pH), btnPausemenu4);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 214 * pH, 194 * pH, 58 * pH, 58 * pH), btnPausemenu5);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 214 * pH, 256 * pH, 58 * pH, 58 * pH), btnPausemenu6);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 214 * pH, 318 * pH, 58 * pH, 58 * pH), btnPausemenu7);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 214 * pH, 380 * pH, 58 * pH, 58 * pH), btnPausemenu8);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 214 * pH, 442 * pH, 58 * pH, 58 * pH), btnPausemenu);
				GUI.DrawTexture(new Rect(Screen.width / 2, 442 * pH, 58 * pH, 58 * pH), btnPausemenu2);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 214 * pH, 510 * pH, 58 * pH, 58 * pH), touchpadIcon);

				if (langvage.Equals("ru"))
				{
					GUI.Label(new Rect(Screen.width / 2 - 72 * pH, 16 * pH, 400 * pH, 58 * pH), "УПРАВЛЕНИЕ", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 86 * pH, 400 * pH, 58 * pH), "Задержать дыхание", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 148 * pH, 400 * pH, 58 * pH), "Огонь", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 210 * pH, 400 * pH, 58 * pH), "Возврат в главное меню", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 272 * pH, 400 * pH, 58 * pH), "Одиночный/автоматический огонь", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 334 * pH, 400 * pH, 58 * pH), "Перезарядка", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 396 * pH, 400 * pH, 58 * pH), "Прицеливание", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 458 * pH, 400 * pH, 58 * pH), "Информация", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 + 74 * pH, 458 * pH, 400 * pH, 58 * pH), "Возврат в игру", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 528 * pH, 400 * pH, 58 * pH), "Тачпад", menuInfo5);
				}
				else
				{
					GUI.Label(new Rect(Screen.width / 2 - 72 * pH, 16 * pH, 400 * pH, 58 * pH), "CONTROLS", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 86 * pH, 400 * pH, 58 * pH), "Hold breath", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 148 * pH, 400 * pH, 58 * pH), "Fire", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 210 * pH, 400 * pH, 58 * pH), "Return to main menu", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 272 * pH, 400 * pH, 58 * pH), "Semi/Auto fire", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 334 * pH, 400 * pH, 58 * pH), "Reload", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 396 * pH, 400 * pH, 58 * pH), "Aiming mode", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 458 * pH, 400 * pH, 58 * pH), "Help", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 + 74 * pH, 458 * pH, 400 * pH, 58 * pH), "Return to game", menuInfo5);
					GUI.Label(new Rect(Screen.width / 2 - 140 * pH, 528 * pH, 400 * pH, 58 * pH), "Touch Pad", menuInfo5);
				}

				// While paused the top button shows the play icon, so the same hit area resumes
				// the run.
				GUI.DrawTexture(new Rect(Screen.width / 2 + 273 * pH, 14 * pH, 86 * pH, 86 * pH), btnPausemenu2);
			}
		}
	}
}
