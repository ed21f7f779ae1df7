/*
 * Runs a two-position rifle on touch controls. Update reads the Mlook buttons each frame and uses
 * actionCounter to move between hip position (0) and aimed position (5), to fire, or to start a
 * reload (6). Firing and reloading play clips and sounds, and Invoke schedules later sounds, the
 * refill and Event1, which returns the state to 0. FixedUpdate eases the field of view and look
 * sensitivity toward the zoomed or unzoomed values while fovKey is 1 or 2. The magazine count is
 * kept in caseCounter. A shared count is kept in LevelManager.caseVal, stored XORed with
 * LevelManager.scoreKey2.
 */
using UnityEngine;


[System.Serializable]
public class weapon_manager : MonoBehaviour
{
	/// <summary>
	/// Rounds loaded by a full reload: Start and EventSound4 copy this into caseCounter, and
	/// EventSound5 loads one more than this.
	/// </summary>
	public int magazine = 7;
	/// <summary>
	/// Divided by 180 to give the minimum seconds between shots, so the default 60 allows a shot
	/// about every 0.33 s.
	/// </summary>
	public float fireRate = 60;
	public int Acuracy;
	public int caseCounter;

	public AnimationClip reload;
	public AnimationClip reload_E;
	//	ACTIONS
	//-------------------------
	public AnimationClip p1_idle;
	public AnimationClip p1_fire;
	public AnimationClip p1_p2;
	//2 POSITION OF RIFLE
	public AnimationClip p2_idle;
	public AnimationClip p2_fire;
	public AnimationClip p2_p1;
	// ACTIONS FOR EMPTY RIFLE
	public AnimationClip p1_fire_L;
	//POSITION OF RIFLE
	public AnimationClip p1_idle_E;
	public AnimationClip p1_p2_E;
	//-------------------------	
	// EMPTY RIFLE
	public AnimationClip p2_fire_L;
	//2 POSITION OF RIFLE	
	public AnimationClip p2_idle_E;
	public AnimationClip p2_p1_E;
	//-------------------------	
	public AudioSource gun_dinamic;
	public AudioSource event_dinamic;
	public AudioClip fireSound;
	public AudioClip fireSoundL;
	/// <summary>
	/// The EventSound methods read indices 0 to 4, so the Inspector must give this array at least
	/// five clips.
	/// </summary>
	public AudioClip[] evSound=new AudioClip[1];
	public int evSound_index;
public float s_delley_1;
public float s_delley_2;
public float s_delley_3;
public float s_delley_4;
public float s_delley_5;
public float s_delley_6;
/// <summary>
/// Rifle state: 0 is hip position and ready, 5 is aimed, 6 is reloading. Event1 returns it to 0.
/// </summary>
public int actionCounter;
public GameObject Sight;
public GameObject FPC;
public GameObject cameraFPC;

public Camera shootingCamera;
public Camera GunCamera;
public Camera TargetCamera;

public float targetingFOV=50;
public float minFOV=35;
public float maxFOV=50;

public GameObject muzle;
/// <summary>
/// Seconds since the last shot. Update adds deltaTime and each fire method resets it to 0.
/// </summary>
public float actionDelley;
/// <summary>
/// Zoom transition read by FixedUpdate: 10 holds full sensitivity before the first zoom, 1 zooms
/// in, 2 zooms out, and 0 is idle after a transition ends.
/// </summary>
public int fovKey;

public float maxSens;
public float minSens;
/// <summary>
/// Step multiplier that grows on each zoom-in step so sensitivity falls faster. It goes back to 1
/// once sensitivity reaches minSens.
/// </summary>
private int tormoz=1;
public GUIStyle tabloGameInfo1;

			
public void Start(){		
	caseCounter=magazine;
	// A tarT of 6 caps the magazine at five rounds, whatever magazine holds.
	if(T_SET_MANAGER.tarT==6) caseCounter=5;
	ShootingEmiter.acuracy=Acuracy;
	TargetCamera.enabled=false;
	fovKey=10;
	// The saved volume is applied only when shooting_version holds a non-empty string.
	if(PlayerPrefs.GetString("shooting_version")!=string.Empty){
			gun_dinamic.volume=PlayerPrefs.GetFloat("shooting_sound");
			event_dinamic.volume=PlayerPrefs.GetFloat("shooting_sound");
		}
	Mlook.enable_btn(Mlook.BTN.FIRE_MODE,false);
}
public void Update(){

			// A fire press counts while it is held and also on the frame it is released.
			bool fireBtn=(Mlook.get_btn_state(Mlook.BTN.FIRE)==TOUCH_BTN_STATE.HELD || 
						Mlook.get_btn_state(Mlook.BTN.FIRE)==TOUCH_BTN_STATE.RELEASED);
			bool zoomActivated=Mlook.zoom_activated;
			bool zoomDisabled=Mlook.zoom_disabled;
			bool breathBtn=(Mlook.get_btn_state(Mlook.BTN.BREATH)==TOUCH_BTN_STATE.HELD);
			bool reloadBtn=(Mlook.get_btn_state(Mlook.BTN.RELOAD)==TOUCH_BTN_STATE.HELD);

actionDelley+=Time.deltaTime;	
muzle.GetComponent<Renderer>().enabled=false;


LevelManager.caseCount=caseCounter;

maxSens = LevelManager.mouseSens;
minSens = LevelManager.mouseSens2;
// A non-positive minimum sensitivity is replaced by 1 before FixedUpdate uses it.
if (minSens <= 0) minSens = 1;


//------------------------------------------------
//1 POSITION
//1. Switch to position 2
if(actionCounter==0){
	if(zoomActivated){
		P1_P2();
	}

}

if(actionCounter==5){
	if(zoomDisabled){
		P2_P1();
	}

}
//2. Fire control 1 position
		if(actionCounter==0&&(LevelManager.caseVal^LevelManager.scoreKey2) > 0 && actionDelley >= fireRate/180){
		
			// A hip shot needs state 0, a positive decoded shared count and at least fireRate/180
			// seconds since the last shot.
			if (fireBtn) {
				
			
				// WEAPON FIRES FROM P1
				P1_fire();
			
					}
		}




if(actionCounter==5){
	

	
		// P1_P2 above may have just set state 5, so an aimed shot can fire in the same frame as
		// the zoom-in.
		if(zoomActivated){
			// Holding breath keeps HandsWawing.timeCount at the current time on every frame.
			if(breathBtn) HandsWawing.timeCount=Time.time;
			//1.1 fire if have bullet
			if(fireBtn && (LevelManager.caseVal^LevelManager.scoreKey2) > 0 && actionDelley >= fireRate/180){ 
				
					
P2_fire();

				
			
			}
		}
		
		}
//-----------------------------

//5. Reload

if(reloadBtn && actionCounter==0){
	Reload();
}






// An empty magazine while aimed drops the rifle back to hip position and starts the zoom-out.
if (actionCounter == 5 && caseCounter <= 0) {
	actionCounter = 0;
	zoomActivated = false;
	P2_P1();
}


}


/// <summary>
/// At zero or below, the reload button flag is raised.
/// </summary>
public void decrement_ammo(){
	caseCounter--;

	if (caseCounter <= 0) Mlook.set_btn_flag(Mlook.BTN.RELOAD, 1, true);
}

public void FixedUpdate(){

// Both cameras take the current targetingFOV before this step changes it. With min 35 and max 50,
// fovStep is 0.75. Zoom-in takes that plus a further 0.75 each step, 1.5 in all, so it goes from
// 50 to 35 in 10 steps. Zoom-out adds 0.75 and takes 20 steps.
GunCamera.fieldOfView=targetingFOV;
Camera.main.fieldOfView=targetingFOV;
float fovStep=(maxFOV-minFOV)/20;
float sensStep = (maxSens-minSens)/20;

Mlook mouse_look = FPC.GetComponent<Mlook>();
Mlook mouse_look2 = cameraFPC.GetComponent<Mlook>();
mouse_look2.invertFlag = LevelManager.invFlag;

if(fovKey==10){
	mouse_look.sensitivityX=maxSens;
		mouse_look2.sensitivityY=maxSens;
	}

if(fovKey==1){
		// The drop grows by one sensStep each step: after three steps sensitivity has fallen by
		// 1+2+3 = 6 sensStep.
		mouse_look.sensitivityX = mouse_look.sensitivityX - sensStep*tormoz;
		mouse_look2.sensitivityY = mouse_look2.sensitivityY - sensStep*tormoz;
		tormoz++;

	targetingFOV -= fovStep;
		if(mouse_look.sensitivityX <= minSens){
			mouse_look.sensitivityX = minSens;
			mouse_look2.sensitivityY = minSens;
			tormoz=1;
			}
		targetingFOV -= 0.75f;
	// Reaching minFOV ends the zoom-in, turns on TargetCamera and pins sensitivity at minSens.
	if(targetingFOV<=minFOV){
		fovKey=0;
		TargetCamera.enabled=true;
                mouse_look.sensitivityX = minSens;
                mouse_look2.sensitivityY = minSens;
            }
        }

if(fovKey==2){
				mouse_look.sensitivityX = mouse_look.sensitivityX + sensStep;
				mouse_look2.sensitivityY = mouse_look2.sensitivityY + sensStep;
				
	targetingFOV += fovStep;

	// Reaching maxFOV ends the zoom-out, turns TargetCamera off and restores maxSens.
	if(targetingFOV>=maxFOV){
		fovKey=0;
		TargetCamera.enabled=false;
                mouse_look.sensitivityX = maxSens;
                mouse_look2.sensitivityY = maxSens;
	}
}
}
/// <summary>
/// Branches on caseCounter. Above 1 is a normal shot. At 1 the last-round clip plays and a delayed
/// sound is scheduled. At 0 or below only the empty idle clip and a sound play. Rounds are only
/// taken off when at least one was loaded.
/// </summary>
public void P1_fire(){
actionDelley=0;
//ACTION 1. SHOOTING FROM P1


//if 1 grain is exist
	if(caseCounter>1){
		ShootingEmiter.actionCounter=1;
		
		GetComponent<Animation>().Stop(p1_fire.name);
		
		// Update hides the muzzle renderer again on the next frame, so the flash lasts one frame.
		muzle.GetComponent<Renderer>().enabled=true;
		GetComponent<Animation>().Play(p1_fire.name);
		gun_dinamic.clip=fireSound;
		gun_dinamic.Play();
		}
			
		//1.2.2 grain isn't exist
		if(caseCounter==1){
			ShootingEmiter.actionCounter=1;
			
			GetComponent<Animation>().Stop(p1_fire.name);
			
			Invoke("EventSound1",s_delley_1);
			muzle.GetComponent<Renderer>().enabled=true;
			GetComponent<Animation>().Play(p1_fire_L.name);
			gun_dinamic.clip=fireSound;
			gun_dinamic.Play();
			// On the last round, reloadFlag is raised only if the shared count still has more than
			// one left.
			if((LevelManager.caseVal^LevelManager.scoreKey2) > 1)LevelManager.reloadFlag=1;
		}
		//0 grain and more actions press LKM 
		if(caseCounter<=0){
			GetComponent<Animation>().Play(p1_idle_E.name);
			EventSound1();
		}
		
	if(caseCounter>=1) {
		decrement_ammo();
		// Decodes the shared count, subtracts one and encodes it again with the same key. With key
		// 12, stored 10 decodes to 6, and 5 is stored as 9.
		LevelManager.caseVal=((LevelManager.caseVal^LevelManager.scoreKey2)-1)^LevelManager.scoreKey2;
	}
}
/// <summary>
/// Mirrors P1_fire with the aimed-position clips.
/// </summary>
public void P2_fire(){
actionDelley=0;
//ACTION 1. SHOOTING FROM P2

//if 1 grain is exist
	if(caseCounter>1){
		ShootingEmiter.actionCounter=1;
		
		GetComponent<Animation>().Stop(p2_fire.name);
		muzle.GetComponent<Renderer>().enabled=true;
		GetComponent<Animation>().Play(p2_fire.name);
		gun_dinamic.clip=fireSound;
		gun_dinamic.Play();
	}
			
		//1.2.2 grain isn't exist
		
		//if 1 bullet is exist
		
		if(caseCounter==1){
			ShootingEmiter.actionCounter=1;
			
			GetComponent<Animation>().Stop(p2_fire.name);
			
			Invoke("EventSound1",s_delley_1);
			muzle.GetComponent<Renderer>().enabled=true;
			GetComponent<Animation>().Play(p2_fire_L.name);
			gun_dinamic.clip=fireSound;
			gun_dinamic.Play();
			if((LevelManager.caseVal^LevelManager.scoreKey2) > 1)LevelManager.reloadFlag=1;
		}

		//0 grain and more actions press LKM 
		if(caseCounter<=0){
			GetComponent<Animation>().Play(p2_idle_E.name);
			EventSound1();
		}
		if(caseCounter >= 1) {
			decrement_ammo();
			LevelManager.caseVal=((LevelManager.caseVal^LevelManager.scoreKey2)-1) ^ LevelManager.scoreKey2;
		}

}




//For First changing prsp
public void P1_P2(){
// Zooms in only with rounds loaded. PlayQueued starts the transition after the current clip ends.
// timeCount is moved one second ahead either way.
if(caseCounter>0){
	fovKey=1;
		GetComponent<Animation>().PlayQueued(p1_p2.name);

		actionCounter=5;
		}
		HandsWawing.timeCount=Time.time + 1;
}



public void P2_P1(){
	// fovKey is set first so the camera zooms out whichever clip plays.
	fovKey=2;
if(caseCounter>0){
		GetComponent<Animation>().Stop();
		GetComponent<Animation>().Play(p2_p1.name);
		actionCounter=0;
	}else{
		
			GetComponent<Animation>().Stop();
			GetComponent<Animation>().Play(p2_p1_E.name);

			actionCounter=0;
	
}

	HandsWawing.timeCount=Time.time; 
}


public void Reload(){
// A reload needs a positive shared count and no animation playing.
if( (LevelManager.caseVal^LevelManager.scoreKey2) > 0 && !GetComponent<Animation>().isPlaying ){
	
	// A partial reload refills to magazine+1 through EventSound5 and ends at 1.4 s. An empty
	// reload refills to magazine through EventSound4, ends at 1.8 s and clears the reload button
	// flag.
	if(caseCounter>0){
		GetComponent<Animation>().Play(reload.name);
		actionCounter=6;
		
			Invoke("EventSound2",s_delley_3);
			Invoke("EventSound3",s_delley_4);
			
			Invoke("EventSound5",s_delley_5);
			Invoke("Event1",1.4f);

			
			}else{
			GetComponent<Animation>().Play(reload_E.name);
			
			actionCounter=6;
			Invoke("EventSound2",s_delley_3);
			Invoke("EventSound3",s_delley_4);
			Invoke("EventSound4",s_delley_5);
			Invoke("EventSound1",s_delley_6);
			Invoke("Event1",1.8f);
			Mlook.set_btn_flag(Mlook.BTN.RELOAD,1,false);
		}


	HandsWawing.timeCount=Time.time; 
	LevelManager.reloadFlag=0;
	}
}
public void EventSound(){
	event_dinamic.clip=evSound[0];
    event_dinamic.Play();
}

public void EventSound1(){
	event_dinamic.clip=evSound[1];
    event_dinamic.Play();
}
public void EventSound2(){
	event_dinamic.clip=evSound[2];
    event_dinamic.Play();
}
public void EventSound3(){
	event_dinamic.clip=evSound[3];
    event_dinamic.Play();
}
public void EventSound4(){
	event_dinamic.clip=evSound[4];
    event_dinamic.Play();
	// The refill happens when this sound fires, so caseCounter keeps its old value during the
	// first part of the reload.
	caseCounter=magazine;
	if(T_SET_MANAGER.tarT==6) caseCounter=5;
}
public void EventSound5(){
	event_dinamic.clip=evSound[4];
    event_dinamic.Play();
	// The partial reload adds one round over a full magazine, or 6 when tarT is 6.
	caseCounter=magazine+1;
	if(T_SET_MANAGER.tarT==6) caseCounter=6;
}


public void Event1(){
	actionCounter=0;
}


public void Event2(){
	actionCounter=5;
}

}
