/*
 * Runs a touch-driven shooting range: a rifle fires and reloads, hit zones score shots, and
 * pop-up, moving or spawning targets react to those hits. The rifle's fire methods signal a shot
 * by setting ShootingEmiter.actionCounter to 1. Target_Zone.ApplyHit then sets its Target's
 * actionCounter to 1, and Target.Update turns that flag into sounds, animations and state changes
 * once per frame. Each target keeps two flags: actionCounter (1 means hit, 2 means raise) and
 * funcKey (1 while up, 0 while down). Shared values such as score, ammo and fire mode live in
 * static LevelManager fields that are kept XORed with a key.
 */
using UnityEngine;

/// <summary>
/// Target behaviour chosen by targetType: types 0–9 are animated plates that fall, rise or slide,
/// and types 50 and up use particles, spawned UFO bodies or spawned objects. Update checks each
/// type's block every frame, and the Up and Fall methods set the flags that the next frame reads.
/// </summary>
[System.Serializable]
public class Target : MonoBehaviour
{
	/// <summary>
	/// actionCounter is set to 1 by Target_Zone.ApplyHit, while 2 asks the target to rise and 3
	/// means neither. funcKey is 1 while the target is up and can be hit, and 0 once it has fallen.
	/// hitValueTemp holds the Inspector hitValue so that types 7 and 8 can refill it.
	/// </summary>
	public int targetType; public int actionCounter; public int funcKey = 1; public int hitValue = 5; private int hitValueTemp;
	
	public float targetSpeed = 0.2f;
	/// <summary>
	/// Static, so it is shared by every Target; Update copies each instance's hole into it, and the
	/// instance that updates last in a frame sets the value.
	/// </summary>
	[System.NonSerialized]
	public static int holeType;
	public int hole;
	
	public AudioSource dinamic;
	public AudioClip targetFall;
	public AudioClip targetUp;
	public AudioClip targetHit;
	
	public GameObject renderBody;
	public ParticleEmitter hitParticles;
	/// <summary>
	/// copyUFO and copySPY keep only the latest spawned instance, so every spawn overwrites the one
	/// before.
	/// </summary>
	public Rigidbody instUFO;			private Rigidbody copyUFO;
	public GameObject instSPY;		private GameObject copySPY;
	
	public AnimationClip animationFall;
	public AnimationClip animationUp;
	public AnimationClip animationWaitDown;
	public float animationSpeed = 1;
	/// <summary>
	/// Seconds since the last raise. The Up methods reset it to 0, and types 3, 4, 6 and 9 fall
	/// once it passes targetWait.
	/// </summary>
	public float actionDelley;
	public float targetWait = 1.5f;
	
	public void Awake () 
	{
		// Types 2 to 49 start in the wait-down pose. Types 0 and 1 start standing, and types 50
		// and up have no fall or up clips.
		if(targetType >=2 && targetType < 50)
			{
			GetComponent<Animation>().Play(animationWaitDown.name);
			dinamic.volume = PlayerPrefs.GetFloat("shooting_sound");
			}
	}
	
	public void Start () 
	{
		// A stored volume of 0, which is also what is read when nothing is saved, is treated as
		// full volume 1. This replaces the value that Awake set.
		if(PlayerPrefs.GetFloat("shooting_sound") != 0) dinamic.volume = PlayerPrefs.GetFloat("shooting_sound"); else dinamic.volume = 1;
		
		if(targetType < 50)
			{
			// Fall and up clips must exist for types below 50, because indexing by the clip name
			// needs them.
			GetComponent<Animation>()[animationFall.name].speed = animationSpeed;
			GetComponent<Animation>()[animationUp.name].speed = animationSpeed;
			}
		hitValueTemp = hitValue;
	}
	
	public void Update () 
	{
		holeType = hole;
		actionDelley += Time.deltaTime;
	//TYPE 0
		if(targetType == 0 && actionCounter == 1 && funcKey == 1)
			{
				dinamic.clip = targetHit;
				dinamic.Play();
				// Type 0 takes hitValue hits before it falls; with the default 5, the fifth hit
				// calls Type01_Fall.
				hitValue--;
				actionCounter = 0;
				if(hitValue <= 0) Type01_Fall();
			}
		
	//TYPE 1
		if(targetType == 1 && actionCounter == 1 && funcKey == 1) Type01_Fall();

	//TYPE 2
		if(targetType == 2)
			{
				if(actionCounter == 2 && funcKey == 0) Type02_Up();
				if(actionCounter == 1 && funcKey == 1)
					{
						dinamic.clip = targetHit;
						dinamic.Play();
						Type02_Fall();
					}
			}
	//TYPE 3
		if(targetType == 3)
			{
				if(actionCounter == 2 && funcKey == 0) Type03_Up();
				// Type 3 stays up when hit and only plays the hit sound. It drops only when
				// targetWait seconds pass after Type03_Up reset actionDelley.
				if( actionDelley > targetWait && funcKey == 1) Type03_Fall();
				if(actionCounter == 1 && funcKey == 1) 
					{
						dinamic.clip = targetHit;
						dinamic.Play();
						actionCounter = 0;
					}
			}
	//TYPE 4
		if(targetType == 4)
			{
				if(actionCounter == 2 && funcKey == 0) Type03_Up();
				if( actionDelley > targetWait && funcKey == 1) Type03_Fall();
				
				Vector3 pos = transform.position;
				// Movement per frame is targetSpeed*deltaTime*50, so with the default 0.2 the
				// target moves 10 units a second, independent of frame rate.
				pos.x += targetSpeed * Time.deltaTime * 50;
				transform.position = pos;
				// Type 4 is clamped back to ±9 before its direction flips, so it cannot drift past
				// the edge over several frames.
				if(transform.position.x < -9 || transform.position.x > 9)
					{ 
					if(transform.position.x < -9) { pos = transform.position; pos.x = -9; transform.position = pos; }
					if(transform.position.x > 9) { pos = transform.position; pos.x = 9; transform.position = pos; }
					targetSpeed *= -1;
					}
				if(actionCounter == 1 && funcKey == 1) 
					{
						dinamic.clip = targetHit;
						dinamic.Play();
						actionCounter = 0;
					}
			}
	//TYPE 5  water
		if(targetType == 5) 
			{
			if(actionCounter == 2 && funcKey == 0) Type02_Up();
			if(actionCounter == 1 && funcKey == 1)
					{
						dinamic.clip = targetHit;
						dinamic.Play();
						Type01_Fall();
					}
			}
	//TYPE 6  W Delley
		if(targetType == 6)
			{
				if(actionCounter == 2 && funcKey == 0) Type03_Up();
				if( actionDelley > targetWait && funcKey == 1) Type02_Fall();
				if(actionCounter == 1 && funcKey == 1) 
					{
						dinamic.clip = targetHit;
						dinamic.Play();
						Type02_Fall();
					}
			}
	//TYPE 7
		if(targetType == 7)
			{
				if(actionCounter == 2 && funcKey == 0) Type07_Up();
				if(actionCounter == 1 && funcKey == 1)
					{
						dinamic.clip = targetHit;
						dinamic.Play();
						hitValue--;
						// Setting 3 instead of 0 leaves the flag matching neither the hit (1) nor
						// the raise (2) check until the next ApplyHit or raise.
						actionCounter = 3;
						if(hitValue <= 0) 
							{
							Type01_Fall();
							// When the last hit lands, T_SET_MANAGER.actionCounter is set to 4 and
							// hitValue is refilled, so the target is ready for its next raise.
							T_SET_MANAGER.actionCounter = 4;
							hitValue = hitValueTemp;
							}
					}
			}
	//TYPE 8
		if(targetType == 8)
			{
				Vector3 pos = transform.position;
				pos.x += targetSpeed * Time.deltaTime * 50;
				transform.position = pos;
				
				// Types 8 and 9 flip direction past ±20 without clamping, so a large step can
				// carry them slightly beyond.
				if(transform.position.x > 20 || transform.position.x < -20) targetSpeed *= -1;
				
				if(actionCounter == 2 && funcKey == 0) Type07_Up();
				if(actionCounter == 1 && funcKey == 1)
					{
						dinamic.clip = targetHit;
						dinamic.Play();
						hitValue--;
						actionCounter = 3;
						if(hitValue <= 0) 
							{
							Type01_Fall();
							T_SET_MANAGER.actionCounter = 4;
							hitValue = hitValueTemp;
							}
					}
			}
	//TYPE 9
		if(targetType == 9)
			{
				if(actionCounter == 2 && funcKey == 0) Type03_Up();
				if( actionDelley > targetWait && funcKey == 1) Type03_Fall();
				
				Vector3 pos = transform.position;
				pos.x += targetSpeed * Time.deltaTime * 50;
				transform.position = pos;
				if(transform.position.x > 20 || transform.position.x < -20) targetSpeed *= -1;
				
				if(actionCounter == 1 && funcKey == 1) 
					{
						dinamic.clip = targetHit;
						dinamic.Play();
						actionCounter = 0;
					}
			}
	//TYPE 50
		if(targetType == 50)
			{
				// Particle emission is turned off every frame and on only in the frame of a hit,
				// so each hit gives one frame of particles. The body's renderer stays hidden after
				// the first hit.
				hitParticles.emit = false;
				if(actionCounter == 1 && funcKey == 1)
					{
						dinamic.clip = targetHit;
						dinamic.Play();
						renderBody.GetComponent<Renderer>().enabled = false;
						hitParticles.emit = true;
						hitValue--;
						actionCounter = 0;
						if(hitValue <= 0) Type50_Fall();
					}
			}
	//TYPE 51
		if(targetType == 51 && actionCounter == 1 && funcKey == 1)
			{
				dinamic.clip = targetHit;
				dinamic.Play();
				hitValue--;
				actionCounter = 0;
				if(hitValue <= 0) Type51_Fall();
			}
	//TYPE 52
		if(targetType == 52)
			{
				if(actionCounter == 2) {Type52_Up(); actionCounter = 0;}
				// Types 52 and 53 only count hits down here; no fall method is called for them.
				if(actionCounter == 1) {hitValue--; actionCounter = 0;}
			}
	//TYPE 53
		if(targetType == 53)
			{
				if(actionCounter == 2) {Type53_Up(); actionCounter = 0;}
				if(actionCounter == 1) {hitValue--; actionCounter = 0;}
			}
	//TYPE 54
		if(targetType == 54)
			{
				if(actionCounter == 2) {Type54_Up(); actionCounter = 0;}
				if(actionCounter == 1) {hitValue--; Type54_Fall(); actionCounter = 0;}
			}
	//TYPE 55
		if(targetType == 55 && actionCounter == 2)
				{
				// Random.Range with ints leaves out the upper bound, so split is 0 to 5. Values 0
				// to 4 (five chances in six) spawn one object, and 5 spawns a second one 2 seconds
				// later by Invoke.
				int split = UnityEngine.Random.Range(0,6);
				if(split <= 4)
					{
					Type54_Up(); actionCounter = 0;
					}
				if(split > 4)
					{
					Type54_Up();
					// Invoke finds the method by its name string, so renaming Type54_Up breaks
					// this delayed spawn.
					Invoke("Type54_Up" , 2);
					actionCounter = 0;
					}
				}
	//TYPE 56
		if(targetType == 56 && actionCounter == 2)
				{
				Type56_Up(); actionCounter = 0;
				}
	}
	//------------------------------------Type----------------------------------
	public void FixedUpdate(){	}
	
	public void Type01_Fall()
		{
		GetComponent<Animation>().Play(animationFall.name);
		dinamic.clip = targetFall;
		dinamic.Play();
	
		// Clearing funcKey stops every hit check that needs funcKey == 1 until an Up method sets
		// it again.
		actionCounter = 0;
		funcKey = 0;
		}
	
	public void Type02_Up()
		{
		GetComponent<Animation>().Play(animationUp.name);
		dinamic.clip = targetUp;
		dinamic.Play();
		actionCounter = 0;
		funcKey = 1;
		actionDelley = 0;
		}
	
	public void Type07_Up()
		{
		GetComponent<Animation>().Play(animationUp.name);
		dinamic.clip = targetUp;
		dinamic.Play();
		// Unlike Type02_Up, this leaves actionCounter at 3 rather than 0.
		actionCounter = 3;
		funcKey = 1;
		actionDelley = 0;
		}
	
	public void Type02_Fall()
		{
		GetComponent<Animation>().Play(animationFall.name);
		dinamic.clip = targetFall;
		dinamic.Play();
		actionCounter = 0;
		funcKey = 0;
		}
	
	public void Type03_Up()
		{
		GetComponent<Animation>().Play(animationUp.name);
		dinamic.clip = targetUp;
		dinamic.Play();
		actionCounter = 0;
		funcKey = 1;
		actionDelley = 0;
		}
	
	public void Type03_Fall()
		{
		GetComponent<Animation>().Play(animationFall.name);
		dinamic.clip = targetFall;
		dinamic.Play();
		actionCounter = 0;
		funcKey = 0;	
		}
	
	public void Type50_Fall()
		{
		hitParticles.emit = false;
		dinamic.clip = targetFall;
		dinamic.Play();
		actionCounter = 0;
		funcKey = 0;
		}
	
	public void Type51_Fall()
		{
		dinamic.clip = targetFall;
		dinamic.Play();
		actionCounter = 0;
		funcKey = 0;
		}
	
	public void Type52_Up()
		{
		// The yaw is a whole number from -25 to 24 with a fixed pitch of 27. The spawned body then
		// flies 40 units a second along the spawner's local -Z, turned into world space.
		int split = UnityEngine.Random.Range(-25,25);
		transform.localEulerAngles = new Vector3(27,split,0);
		
		copyUFO = Instantiate(instUFO, transform.position, transform.rotation) as Rigidbody;
		copyUFO.velocity = transform.TransformDirection(new Vector3(0,0,-40));
		dinamic.clip = targetUp;
		dinamic.Play();
		}
		
	public void Type53_Up()
		{
		copyUFO = Instantiate(instUFO, transform.position, transform.rotation) as Rigidbody;
		copyUFO.velocity = transform.TransformDirection(new Vector3(0,0,-28));
		dinamic.clip = targetUp;
		dinamic.Play();
		}
		
	public void Type54_Up()
		{
		copySPY = Instantiate(instSPY, transform.position, transform.rotation) as GameObject;
		}
		
	public void Type54_Fall()
		{
		// Tells T_SET_MANAGER that the spawned object was hit and destroys copySPY, which is only
		// the most recently spawned instance.
		T_SET_MANAGER.actionCounter = 10;
		Destroy(copySPY);
		
		actionCounter = 0;
		funcKey = 0;
		}
	
	public void Type55_Fall()
		{
		actionCounter = 0;
		}
		
	public void Type56_Up()
		{
		copySPY = Instantiate(instSPY, transform.position, transform.rotation) as GameObject;
		}
	
}
/// <summary>
/// Hit area of a target. Hit code calls ApplyHit with a damage value, and this forwards the hit to
/// the Target on targetBody and adds zoneValue to the score.
/// </summary>
[System.Serializable]
public class Target_Zone : MonoBehaviour
	{
		public GameObject targetBody;
		public int zoneValue;
		
	public void Start () 
		{
		
		}
		
	public void Update () 
		{
		
		}
	
	public void ApplyHit(int damage)
		{
		// Damage below 1 is ignored completely, with no flag, score or hit count.
		if(damage >= 1)
			{
			targetBody.GetComponent<Target>().actionCounter = 1;
			
			// scoreVal is stored XORed with scoreKey1. It is decoded, zoneValue is added, and it
			// is encoded again, so the stored field never holds the plain score.
			LevelManager.scoreVal =  ((LevelManager.scoreVal ^ LevelManager.scoreKey1) + zoneValue) ^ LevelManager.scoreKey1;
			LevelManager.hitPoint = zoneValue;
			LevelManager.hitCount++;
			}
		}
	}

/// <summary>
/// Rifle controller. Update reads the touch buttons from Mlook and moves between hip (actionCounter
/// 0), aimed (5) and reloading (6). FixedUpdate moves the field of view and look sensitivity step
/// by step between those states, and delayed Invoke calls finish reloads.
/// </summary>
[System.Serializable]
public class weapon_m_ASS : MonoBehaviour
{
	public int magazine = 7; public float fireRate = 60; public int Acuracy; public int caseCounter;
	public AnimationClip reload;		public AnimationClip reload_E;
	public AnimationClip p1_idle;		public AnimationClip p1_fire;			public AnimationClip p1_p2;
	public AnimationClip p2_idle;		public AnimationClip p2_fire;			public AnimationClip p2_p1;
	public AnimationClip p1_fire_L;	public AnimationClip p1_idle_E;		public AnimationClip p1_p2_E;
	public AnimationClip p2_fire_L;	public AnimationClip p2_idle_E;		public AnimationClip p2_p1_E;
	public AnimationClip auto_semi;	public AnimationClip semi_auto;
	
	public AudioSource gun_dinamic; public AudioSource event_dinamic;
	public AudioClip fireSound;			public AudioClip fireSoundL;
	public AudioClip[] evSound = new AudioClip[1]; public int evSound_index;
	public float s_delley_1;	public float s_delley_2;	public float s_delley_3; public float s_delley_4; public float s_delley_5; public float s_delley_6;
	
	public int actionCounter;
	
	
	public GameObject FPC;
	public GameObject SafetyLever;			public Vector3 semiV3;	public Vector3 autoV3;
	public GameObject cameraFPC;
	public Camera shootingCamera;
	public Camera GunCamera;
	public Camera TargetCamera;
	public float targetingFOV = 50; public float minFOV = 35; public float maxFOV = 50;
	public GameObject muzle;
	public float actionDelley;
	
	public int fovKey;
	public float maxSens; public float minSens;
	private int tormoz = 1;
	private int fireTypeFlag;

	public void Start () 
	{
		// The magazine is full at start, and Acuracy is pushed to the shared ShootingEmiter.
		caseCounter = magazine; ShootingEmiter.acuracy = Acuracy;
		TargetCamera.enabled = false;
		// fovKey 10 makes FixedUpdate keep hip sensitivity until the first zoom sets 1 or 2.
		fovKey = 10;
		fireTypeFlag = LevelManager.fireTip;
		
		if(PlayerPrefs.GetString("shooting_version") != "")
			{
			// Saved volume is applied only when shooting_version holds a non-empty string.
			gun_dinamic.volume = PlayerPrefs.GetFloat("shooting_sound");
			event_dinamic.volume = PlayerPrefs.GetFloat("shooting_sound");
			}
	}
	
	public void Update () 
	{
		bool touchFire = Mlook.get_btn_state(Mlook.BTN.FIRE) == TOUCH_BTN_STATE.PRESSED;
		bool holdFire = ( Mlook.get_btn_state(Mlook.BTN.FIRE) == TOUCH_BTN_STATE.HELD) || ( Mlook.get_btn_state(Mlook.BTN.FIRE) == TOUCH_BTN_STATE.MOVED);
		bool iron_zoom = Mlook.zoom_activated;
		bool zoom_disabled = Mlook.zoom_disabled;
		bool breathBtn = Mlook.get_btn_state(Mlook.BTN.BREATH) == TOUCH_BTN_STATE.PRESSED;
		bool fireModeBtn = Mlook.get_btn_state(Mlook.BTN.FIRE_MODE) == TOUCH_BTN_STATE.PRESSED;
		bool reloadBtn = Mlook.get_btn_state(Mlook.BTN.RELOAD) == TOUCH_BTN_STATE.PRESSED;
					
		actionDelley += Time.deltaTime;
		
		// The muzzle flash is hidden every frame and turned on only inside a fire method that runs
		// later in this Update, so each shot shows it for one frame.
		muzle.GetComponent<Renderer>().enabled = false;
		LevelManager.caseCount = caseCounter;
		
		maxSens = LevelManager.mouseSens;
		minSens = LevelManager.mouseSens2;
		
		// A minimum sensitivity of zero or below falls back to 1.
		if(minSens <= 0) minSens = 1;
		
		
		// A fire-mode press sets fireTypeFlag to 0. On the next frame it no longer matches
		// LevelManager.fireTip, so SemiAuto runs, sets the lever and plays the click.
		if(fireTypeFlag != LevelManager.fireTip) SemiAuto();
		if (fireModeBtn) fireTypeFlag = 0;
		
		
		if(actionCounter == 0)
			{
				if(  iron_zoom ) P1_P2();
			}
		if(actionCounter == 5)
			{
				if(  zoom_disabled ) P2_P1();
			}	
		
		if(LevelManager.fireTip == 1)
			{
				// Semi mode fires on a press only. caseVal, decoded with scoreKey2, must be above
				// 0, and fireRate/180 seconds must pass, which is 0.33 s at the default 60.
				if (actionCounter == 0 && (LevelManager.caseVal ^ LevelManager.scoreKey2) > 0 && actionDelley >= fireRate /180)
					{
						if( touchFire ) P1_fire();
					}
			
			
				if (actionCounter == 5)
					{
					if(  iron_zoom )
						{
						if(breathBtn) HandsWawing.timeCount = Time.time;
						if(  touchFire  && (LevelManager.caseVal ^ LevelManager.scoreKey2) > 0 && actionDelley >= fireRate /180 ) P2_fire();
						}
					}
			}
		if(LevelManager.fireTip == 2)
			{
				// Auto mode fires while the button is held or moved, with a gap of fireRate/640,
				// about 0.094 s at 60.
				if (actionCounter == 0 && (LevelManager.caseVal ^ LevelManager.scoreKey2) > 0 && actionDelley >= fireRate /640)
					{
						if( holdFire ) P1_fire();
					}
			
			
				if (actionCounter == 5)
					{
					if(  iron_zoom )
						{
						if(breathBtn) HandsWawing.timeCount = Time.time;
						if(  holdFire  && (LevelManager.caseVal ^ LevelManager.scoreKey2) > 0 && actionDelley >= fireRate /640 ) P2_fire();
						}
					}
			}
		
		if(reloadBtn && actionCounter == 0) Reload();

		// Running out of rounds while aimed forces the rifle back to hip.
		if(actionCounter == 5 && caseCounter <= 0) 
			{
			actionCounter = 0;
			iron_zoom = false ; 
			P2_P1();
			}
	}
	
	public void decrement_ammo(){
	caseCounter--;
	// An empty magazine turns on the reload button's flag; Reload clears it after an empty reload.
	if (caseCounter <= 0) Mlook.set_btn_flag(Mlook.BTN.RELOAD, 1, true);
    }

	public void FixedUpdate()
		{
		GunCamera.fieldOfView = targetingFOV;
		Camera.main.fieldOfView = targetingFOV;
		
		// Each step is one twentieth of the range. With FOV 50 to 35 a step is 0.75, and zoom-in
		// also subtracts a fixed 0.75, so zoom-in takes 10 physics steps and zoom-out takes 20.
		float FOVScaleTick = (maxFOV - minFOV) / 20;
		float SensScaleTick = (maxSens - minSens) /20;
		
		Mlook FPCScript = FPC.GetComponent<Mlook>();
		Mlook CameraFPCScript = cameraFPC.GetComponent<Mlook>();
		CameraFPCScript.invertFlag = LevelManager.invFlag;
		
		if(fovKey == 10)
			{
			FPCScript.sensitivityX = maxSens;
			CameraFPCScript.sensitivityY = maxSens;
			}
		
		if(fovKey == 1)		// ZOOM IN //////////////////////////////////////////////
			{
			// Sensitivity falls by a growing amount (tick*1, tick*2, …) until it reaches minSens,
			// where tormoz starts again at 1.
			FPCScript.sensitivityX -= SensScaleTick*tormoz;
			CameraFPCScript.sensitivityY -= SensScaleTick*tormoz;
			tormoz ++;
			
			targetingFOV -= FOVScaleTick ;
		
			if(FPCScript.sensitivityX <= minSens) 
				{
				FPCScript.sensitivityX = minSens;
				CameraFPCScript.sensitivityY = minSens;
				tormoz = 1;
				}
		
			targetingFOV -= 0.75f;
			// Reaching minFOV stops the zoom (fovKey 0), turns on the scope camera and fixes the
			// sensitivity at minSens. The FOV is not clamped, so it can end just past the limit.
			if(targetingFOV <= minFOV)
				{
				fovKey = 0;
				TargetCamera.enabled = true;
				FPCScript.sensitivityX = minSens;
				CameraFPCScript.sensitivityY = minSens;
				}
			}
		if(fovKey == 2)		// ZOOM OUT //////////////////////////////////////////////
			{
			FPCScript.sensitivityX += SensScaleTick;
			CameraFPCScript.sensitivityY += SensScaleTick;
			
			targetingFOV += FOVScaleTick;
			if(targetingFOV >= maxFOV) 
				{
				fovKey = 0;
				TargetCamera.enabled = false;
				FPCScript.sensitivityX = maxSens;
				CameraFPCScript.sensitivityY = maxSens;
				}
			}
		}
	
	public void P1_fire()
		{
		actionDelley = 0;
		// Shots other than the last one play the normal fire clip.
		if(caseCounter > 1)
			{
			ShootingEmiter.actionCounter = 1;
			GetComponent<Animation>().Stop(p1_fire.name);
			muzle.GetComponent<Renderer>().enabled = true;
			GetComponent<Animation>().Play(p1_fire.name);
			gun_dinamic.clip = fireSound;
			gun_dinamic.Play();
			}
		// The last round plays the _L clip and a delayed event sound. reloadFlag is set only while
		// more than one round remains in the decoded caseVal.
		if(caseCounter == 1)
			{
			ShootingEmiter.actionCounter = 1;
			GetComponent<Animation>().Stop(p1_fire.name);
			Invoke("EventSound",s_delley_1);
			muzle.GetComponent<Renderer>().enabled = true;
			GetComponent<Animation>().Play(p1_fire_L.name);
			gun_dinamic.clip = fireSound;
			gun_dinamic.Play();
			if((LevelManager.caseVal ^ LevelManager.scoreKey2) > 1)LevelManager.reloadFlag = 1;
			}
		// In semi mode an empty trigger pull plays only evSound[0].
		if(caseCounter <= 0 && LevelManager.fireTip == 1) EventSound();
		
		// Both the magazine count and the encoded caseVal drop by one. caseVal is decoded with
		// scoreKey2, decremented and encoded again.
		if(caseCounter >= 1) {decrement_ammo(); LevelManager.caseVal = ((LevelManager.caseVal ^ LevelManager.scoreKey2) - 1) ^ LevelManager.scoreKey2;}
		}
	
	public void P2_fire()
		{
		actionDelley = 0;
		if(caseCounter > 1)
			{
			ShootingEmiter.actionCounter = 1;
			GetComponent<Animation>().Stop(p2_fire.name);
			muzle.GetComponent<Renderer>().enabled = true;
			GetComponent<Animation>().Play(p2_fire.name);
			gun_dinamic.clip = fireSound;
			gun_dinamic.Play();
			}
		if(caseCounter == 1)
			{
			ShootingEmiter.actionCounter = 1;
			GetComponent<Animation>().Stop(p2_fire.name);
			Invoke("EventSound",s_delley_1);
			muzle.GetComponent<Renderer>().enabled = true;
			GetComponent<Animation>().Play(p2_fire_L.name);
			gun_dinamic.clip = fireSound;
			gun_dinamic.Play();
			if((LevelManager.caseVal ^ LevelManager.scoreKey2) > 1)LevelManager.reloadFlag = 1;
			}
		if(caseCounter <= 0 && LevelManager.fireTip == 1) EventSound();
		
		if(caseCounter >= 1) {decrement_ammo(); LevelManager.caseVal = ((LevelManager.caseVal ^ LevelManager.scoreKey2) - 1) ^ LevelManager.scoreKey2;}
		}
	
	public void P1_P2()
		{
		// Aiming needs at least one round. HandsWawing.timeCount is reset either way.
		if(caseCounter > 0)
			{
			fovKey = 1;
			GetComponent<Animation>().PlayQueued(p1_p2.name);
			actionCounter = 5;
			}
		HandsWawing.timeCount = Time.time;
		}
	
	public void P2_P1()
		{
		fovKey = 2;
		// The empty variant of the lower-weapon clip plays when the magazine is empty.
		if(caseCounter > 0)
			{
			GetComponent<Animation>().PlayQueued(p2_p1.name);
			actionCounter = 0;
			}
		else
			{
			GetComponent<Animation>().PlayQueued(p2_p1_E.name);
			actionCounter = 0;
			}
		HandsWawing.timeCount = Time.time;
		}
	
	public void Reload()
		{
		// A reload starts only when no animation is playing and the decoded caseVal is above 0.
		if(!GetComponent<Animation>().isPlaying && (LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
			{
			if(caseCounter > 0)
				{
				GetComponent<Animation>().Play(reload.name);
				actionCounter = 6;
				Invoke("EventSound1",s_delley_3);
				// A partial reload refills to magazine+1 through EventSound5 at s_delley_4, and
				// Event1 returns to hip after 1.6 s.
				Invoke("EventSound5",s_delley_4);
				Invoke("Event1",1.6f);
				
				}
			else
				{
				GetComponent<Animation>().Play(reload_E.name);
				actionCounter = 6;
				Invoke("EventSound1",s_delley_3);
				Invoke("EventSound2",s_delley_4);
				Invoke("EventSound3",s_delley_5);
				// An empty reload refills to magazine through EventSound4 at s_delley_6, and
				// returns to hip after 2.5 s.
				Invoke("EventSound4",s_delley_6);
				Invoke("Event1",2.5f);
				Mlook.set_btn_flag(Mlook.BTN.RELOAD, 1, false);
				}
			
			HandsWawing.timeCount = Time.time;
			LevelManager.reloadFlag = 0;
			}
		}
	
	public void SemiAuto()
		{
		// Sets the lever for fireTip 1 or 2 and copies the mode into fireTypeFlag. Any other value
		// leaves the flag unchanged, so this runs again on every frame.
		if(LevelManager.fireTip == 1) 
			{
			SafetyLever.transform.localEulerAngles = semiV3;
			fireTypeFlag = LevelManager.fireTip;
			
			gun_dinamic.clip = fireSoundL;
			gun_dinamic.Play();
			
			}
		if(LevelManager.fireTip == 2) 
			{
			SafetyLever.transform.localEulerAngles = autoV3;
			fireTypeFlag = LevelManager.fireTip;
			
			gun_dinamic.clip = fireSoundL;
			gun_dinamic.Play();
			
			}
		}
	
	public void EventSound()
		{
		// Event sounds use evSound indices 0 to 4. EventSound5 reuses index 2, and the Invoke
		// calls above reach these methods by name.
		event_dinamic.clip = evSound[0];
		event_dinamic.Play();
		}
		
	public void EventSound1()
		{
		event_dinamic.clip = evSound[1];
		event_dinamic.Play();
		}
		
	public void EventSound2()
		{
		event_dinamic.clip = evSound[2];
		event_dinamic.Play();
		}
		
	public void EventSound3()
		{
		event_dinamic.clip = evSound[3];
		event_dinamic.Play();
		}
	
	public void EventSound4()
		{
		event_dinamic.clip = evSound[4];
		event_dinamic.Play();
		
		// The magazine refills at this sound's delay, not when the animation ends.
		caseCounter = magazine;
		}
	
	public void EventSound5()
		{
		event_dinamic.clip = evSound[2];
		event_dinamic.Play();
		
		caseCounter = magazine+1;
		}
	
	public void Event1()
		{
		// Called by Invoke when a reload ends, it frees the rifle to fire and aim again.
		actionCounter = 0;
		}
	
	public void Event2()
		{
		actionCounter = 5;
		}	
}
