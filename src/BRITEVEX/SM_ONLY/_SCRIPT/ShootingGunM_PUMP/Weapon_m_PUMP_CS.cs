/*
 * Drives a first-person pump weapon from touch-button input. Update reads the fire, zoom, breath
 * and reload buttons each frame and moves actionCounter between four states: hip ready (0), aimed
 * (5), reloading (6) and a wait after a hip shot (7). Shots and reloads play animation clips and
 * schedule sounds and state changes with Invoke, so Event1 and EventSound4 must run later to
 * return to ready and to refill the magazine. FixedUpdate steps the camera field of view and look
 * sensitivity in the direction fovKey selects. Ammo is held both in caseCounter and in
 * LevelManager.caseVal, a shared count stored XORed with LevelManager.scoreKey2, and each live
 * shot lowers both.
 */
using UnityEngine;
using System;

[System.Serializable]
public class weapon_m_PUMP : MonoBehaviour
{
    /// <summary>
    /// Capacity copied into caseCounter by Start and by EventSound4.
    /// </summary>
    public  int magazine;
    /// <summary>
    /// Divided by 180 to give the minimum seconds between shots; the default of 60 gives 0.33 s.
    /// </summary>
    public  float fireRate;
    public  int Acuracy;
    public  int caseCounter;
    public  AnimationClip reload_E;
    public  AnimationClip p1_idle;
    public  AnimationClip p1_fire;
    public  AnimationClip p1_p2;
    public  AnimationClip p2_idle;
    public  AnimationClip p2_fire;
    public  AnimationClip p2_p1;
    public  AnimationClip p1_fire_L;
    public  AnimationClip p1_idle_E;
    public  AnimationClip p1_p2_E;
    public  AnimationClip p2_fire_L;
    public  AnimationClip p2_idle_E;
    public  AnimationClip p2_p1_E;
    public  AudioSource gun_dinamic;
    public  AudioSource event_dinamic;
    public  AudioClip fireSound;
    public  AudioClip fireSoundL;
    public  AudioClip[] evSound;
    public  int evSound_index;
    public  float s_delley_1;
    public  float s_delley_2;
    public  float s_delley_3;
    public  float s_delley_4;
    public  float s_delley_5;
    public  float s_delley_6;
    public  float s_delley_7;
    public  float s_delley_8;
    public  float s_delley_9;
    /// <summary>
    /// Weapon state read by Update: 0 ready at the hip, 5 aimed, 6 reloading, 7 waiting after a hip
    /// shot until Event1 sets it back to 0.
    /// </summary>
    public  int actionCounter;
    public  GameObject FPC;
    public  GameObject cameraFPC;
    public  Camera shootingCamera;
    public  Camera GunCamera;
    public  Camera TargetCamera;
    public  float targetingFOV;
    public  float minFOV;
    public  float maxFOV;
    public  GameObject muzle;
    /// <summary>
    /// Seconds since the last shot attempt. Update adds deltaTime to it, and P1_fire and P2_fire
    /// set it to zero.
    /// </summary>
    public  float actionDelley;
    /// <summary>
    /// Zoom phase for FixedUpdate: 10 holds full sensitivity before the first zoom, 1 zooms in, 2
    /// zooms out, and 0 leaves FOV and sensitivity alone.
    /// </summary>
    public  int fovKey;
    public  float maxSens;
    public  float minSens;
    public  int p2fireFlag;
    /// <summary>
    /// Multiplier for the sensitivity step while zooming in. It grows by one each step so the drop
    /// speeds up, and it goes back to 1 when sensitivity reaches minSens.
    /// </summary>
    private int tormoz;

    /// <summary>
    /// Field defaults; values serialized on the component replace them when Unity loads it.
    /// targetingFOV starts at maxFOV, the hip view.
    /// </summary>
    public weapon_m_PUMP()
    {
        magazine = 7;
        fireRate = 60;
        evSound = new AudioClip[1];
        targetingFOV = 50;
        minFOV = 35;
        maxFOV = 50;
        tormoz = 1;
    }

    public virtual void Start()
    {
        this.caseCounter = this.magazine;
        ShootingEmiter.acuracy = this.Acuracy;
        this.TargetCamera.enabled = false;
        fovKey = 10;
        this.p2fireFlag = 0;
        // The saved volume is applied only when a shooting_version string has been stored;
        // otherwise both AudioSources keep their own volume.
        if(PlayerPrefs.GetString("shooting_version") != string.Empty)
        {
            this.gun_dinamic.volume = PlayerPrefs.GetFloat("shooting_sound");
            this.event_dinamic.volume = PlayerPrefs.GetFloat("shooting_sound");
        }
        
        Mlook.enable_btn(Mlook.BTN.FIRE_MODE, false);
    }

    public virtual void Update()
    {
        bool fireDown = Mlook.get_btn_state(Mlook.BTN.FIRE) == TOUCH_BTN_STATE.PRESSED;
        bool zoomActivated = Mlook.zoom_activated;
        bool zoomDisabled = Mlook.zoom_disabled;
        bool breathDown = Mlook.get_btn_state(Mlook.BTN.BREATH) == TOUCH_BTN_STATE.PRESSED;
        bool reloadDown = Mlook.get_btn_state(Mlook.BTN.RELOAD) == TOUCH_BTN_STATE.PRESSED;
        this.actionDelley = this.actionDelley + UnityEngine.Time.deltaTime;
        // The muzzle flash is hidden every frame. A shot later in this same frame turns it back
        // on, so it shows until the next Update.
        this.muzle.GetComponent<Renderer>().enabled = false;
        LevelManager.caseCount = this.caseCounter;
        this.maxSens = LevelManager.mouseSens;
        this.minSens = LevelManager.mouseSens2;
        // A non-positive aimed sensitivity falls back to 1, which keeps minSens above zero for the
        // FixedUpdate steps.
        if(this.minSens <= 0)
        {
                this.minSens = 1;
        }
        
        if(zoomDisabled)
        {
                this.p2fireFlag = 0;
        }
        
        // From the hip, a zoom request starts the aim transition. P1_P2 changes state only when
        // the magazine is not empty.
        if(this.actionCounter == 0)
        {
            if(zoomActivated)
            {
                    this.P1_P2();
            }
        
        }
        
        if(this.actionCounter == 5)
        {
            if(zoomDisabled)
            {
                this.P2_P1();
                this.p2fireFlag = 0;
            }
        
        }
        
        // A hip shot needs the ready state, a positive shared count (caseVal unmasked by XOR with
        // scoreKey2), the fire-rate gap and the fire button. With caseCounter at 0 it still calls
        // P1_fire, which then plays the empty click.
        if((this.actionCounter == 0) && ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0) && (this.actionDelley >= (this.fireRate / 180)) && fireDown)
        {
                this.P1_fire();
        }
        
        if(this.actionCounter == 5)
        {
            if(zoomActivated)
            {
                if(breathDown)
                {
                    HandsWawing.timeCount = UnityEngine.Time.time;
                }
            
                // Aimed shots never leave state 5, so only the actionDelley gap paces them.
                if((fireDown && ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)) && (this.actionDelley >= (this.fireRate / 180)))
                {
                        this.P2_fire();
                }
            
            }
        
        }
        
        // Reload is accepted only from the ready hip state.
        if(reloadDown && (this.actionCounter == 0))
        {
                this.Reload();
        }
        
        // Returns here unless the weapon is aimed with an empty magazine. In that case the weapon
        // drops back to the hip so that Reload can run.
        if((this.actionCounter != 5) || (this.caseCounter > 0))
        {
            return;
        }
        
        this.actionCounter = 0;
        this.P2_P1();
    }

    /// <summary>
    /// Lowers the magazine count. When it reaches zero, raises flag 1u on the reload button through
    /// Mlook, and Reload clears that flag again.
    /// </summary>
    public virtual void decrement_ammo()
    {
        this.caseCounter--;
        if(this.caseCounter <= 0)
        {
                Mlook.set_btn_flag(Mlook.BTN.RELOAD, 1u, true);
        }
        
    }

    /// <summary>
    /// Pushes the current targetingFOV to the gun camera and the main camera, then advances the
    /// zoom transition by one physics step.
    /// </summary>
    public virtual void FixedUpdate()
    {
        this.GunCamera.fieldOfView = this.targetingFOV;
        UnityEngine.Camera.main.fieldOfView = this.targetingFOV;
        // Both ranges are split into 20 steps. With the defaults of 50 and 35, fovStep is 0.75, so
        // a full zoom takes 20 fixed steps.
        float fovStep = (this.maxFOV - this.minFOV) / 20;
        float sensStep = (this.maxSens - this.minSens) / 20;
        Mlook fpcLook = this.FPC.GetComponent<Mlook>();
        Mlook cameraLook = this.cameraFPC.GetComponent<Mlook>();
        cameraLook.invertFlag = LevelManager.invFlag;
        if(this.fovKey == 10)
        {
            fpcLook.sensitivityX = this.maxSens;
            cameraLook.sensitivityY = this.maxSens;
        }
        
        if(this.fovKey == 1)
        {
            // Sensitivity drops by sensStep times tormoz, so the steps grow 1, 2, 3 times larger.
            // For example, maxSens 10 and minSens 1 give sensStep 0.45; after six steps the total
            // drop is 0.45 × 21 = 9.45, which passes 9, so sensitivity is clamped to minSens.
            fpcLook.sensitivityX = fpcLook.sensitivityX - (sensStep * this.tormoz);
            cameraLook.sensitivityY = cameraLook.sensitivityY - (sensStep * this.tormoz);
            this.tormoz = this.tormoz + 1;
            this.targetingFOV = this.targetingFOV - fovStep;
            if(fpcLook.sensitivityX <= this.minSens)
            {
                fpcLook.sensitivityX = this.minSens;
                cameraLook.sensitivityY = this.minSens;
                this.tormoz = 1;
            }
            
            // Reaching minFOV ends the zoom-in, shows the target camera and pins sensitivity to
            // minSens.
            if(this.targetingFOV <= this.minFOV)
            {
                this.fovKey = 0;
                this.TargetCamera.enabled = true;
                fpcLook.sensitivityX = this.minSens;
                cameraLook.sensitivityY = this.minSens;
            }
        
        }
        
        if(this.fovKey != 2)
        {
            return;
        }
        
        // Zoom-out raises sensitivity by one sensStep per step and widens the FOV until it reaches
        // maxFOV. It then restores full sensitivity and hides the target camera.
        fpcLook.sensitivityX = fpcLook.sensitivityX + sensStep;
        cameraLook.sensitivityY = cameraLook.sensitivityY + sensStep;
        this.targetingFOV = this.targetingFOV + fovStep;
        if(this.targetingFOV < this.maxFOV)
        {
            return;
        }
        
        this.fovKey = 0;
        this.TargetCamera.enabled = false;
        fpcLook.sensitivityX = this.maxSens;
        cameraLook.sensitivityY = this.maxSens;
    }

    /// <summary>
    /// Fires from the hip. The branches test caseCounter before decrement_ammo runs at the end, so
    /// exactly one of them acts on each call.
    /// </summary>
    public virtual void P1_fire()
    {
        this.actionDelley = 0f;
        if(this.caseCounter > 1)
        {
            ShootingEmiter.actionCounter = 1;
            this.GetComponent<Animation>().Stop(this.p1_fire.name);
            this.muzle.GetComponent<Renderer>().enabled = true;
            this.GetComponent<Animation>().Play(this.p1_fire.name);
            this.gun_dinamic.clip = this.fireSound;
            this.gun_dinamic.Play();
            this.Invoke("EventSound", this.s_delley_1);
            this.Invoke("EventSound1", this.s_delley_2);
            // Blocks further hip input until Event1 runs after s_delley_3.
            this.actionCounter = 7;
            this.Invoke("Event1", this.s_delley_3);
        }
        
        if(this.caseCounter == 1)
        {
            ShootingEmiter.actionCounter = 1;
            this.GetComponent<Animation>().Stop(this.p1_fire.name);
            this.muzle.GetComponent<Renderer>().enabled = true;
            this.GetComponent<Animation>().Play(this.p1_fire_L.name);
            this.gun_dinamic.clip = this.fireSound;
            this.gun_dinamic.Play();
            this.Invoke("EventSound", this.s_delley_1);
            this.Invoke("EventSound1", this.s_delley_2);
            this.actionCounter = 7;
            this.Invoke("Event1", this.s_delley_3);
            // On the last round, reloadFlag is set only while the shared count still has more than
            // one round left.
            if((LevelManager.caseVal ^ LevelManager.scoreKey2) > 1)
            {
                LevelManager.reloadFlag = 1;
            }
        }
        
        // With an empty magazine, plays the empty idle clip and the dry-fire sound, and nothing is
        // decremented.
        if(this.caseCounter <= 0)
        {
            this.GetComponent<Animation>().Play(this.p1_idle_E.name);
            this.gun_dinamic.clip = this.fireSoundL;
            this.gun_dinamic.Play();
        }
        
        if(this.caseCounter >= 1)
        {
            this.decrement_ammo();
            // Unmasks the shared count, subtracts one and masks it again. Minus binds tighter than
            // XOR, so this is ((caseVal ^ key) - 1) ^ key.
            LevelManager.caseVal = (LevelManager.caseVal ^ LevelManager.scoreKey2) - 1 ^ LevelManager.scoreKey2;
        }
    }

    /// <summary>
    /// Aimed version of P1_fire, using the aimed clips. It sets no wait state, and with an empty
    /// magazine it only plays event sound 0, and only when LevelManager.fireTip is 1.
    /// </summary>
    public virtual void P2_fire()
    {
        this.actionDelley = 0f;
        if(this.caseCounter > 1)
        {
            ShootingEmiter.actionCounter = 1;
            this.GetComponent<Animation>().Stop(this.p2_fire.name);
            this.muzle.GetComponent<Renderer>().enabled = true;
            this.GetComponent<Animation>().Play(this.p2_fire.name);
            this.gun_dinamic.clip = this.fireSound;
            this.gun_dinamic.Play();
            this.Invoke("EventSound", this.s_delley_1);
            this.Invoke("EventSound1", this.s_delley_2);
        }
        
        if(this.caseCounter == 1)
        {
            ShootingEmiter.actionCounter = 1;
            this.GetComponent<Animation>().Stop(this.p2_fire.name);
            this.Invoke("EventSound", this.s_delley_1);
            this.muzle.GetComponent<Renderer>().enabled = true;
            this.GetComponent<Animation>().Play(this.p2_fire_L.name);
            this.gun_dinamic.clip = this.fireSound;
            this.gun_dinamic.Play();
            this.Invoke("EventSound", this.s_delley_1);
            this.Invoke("EventSound1", this.s_delley_2);
            if((LevelManager.caseVal ^ LevelManager.scoreKey2) > 1)
            {
                LevelManager.reloadFlag = 1;
            }
        }
        
        if((this.caseCounter <= 0) && (LevelManager.fireTip == 1))
        {
            this.EventSound();
        }
        
        if(this.caseCounter >= 1)
        {
            this.decrement_ammo();
            LevelManager.caseVal = (LevelManager.caseVal ^ LevelManager.scoreKey2) - 1 ^ LevelManager.scoreKey2;
        }
    }

    /// <summary>
    /// Starts the move to the aimed state when rounds remain, and PlayQueued queues the clip after
    /// the one currently playing. The time stamp into HandsWawing.timeCount is skipped while
    /// p2fireFlag is 1 or more.
    /// </summary>
    public virtual void P1_P2()
    {
        if(this.caseCounter > 0)
        {
            this.fovKey = 1;
            this.GetComponent<Animation>().PlayQueued(this.p1_p2.name);
            this.actionCounter = 5;
        }
        
        if(this.p2fireFlag >= 1)
        {
            return;
        }
        
        HandsWawing.timeCount = UnityEngine.Time.time;
    }

    /// <summary>
    /// Returns to the hip state and starts the zoom-out. The empty variant of the lowering clip is
    /// used when the magazine is empty.
    /// </summary>
    public virtual void P2_P1()
    {
        this.fovKey = 2;
        if(this.caseCounter > 0)
        {
            this.GetComponent<Animation>().PlayQueued(this.p2_p1.name);
            this.actionCounter = 0;
        }
        else
        {
                this.GetComponent<Animation>().PlayQueued(this.p2_p1_E.name);
            this.actionCounter = 0;
        }
        
        HandsWawing.timeCount = UnityEngine.Time.time;
    }

    /// <summary>
    /// Runs only while no animation is playing and the shared count is positive. With an empty
    /// magazine it plays the reload clip, enters state 6 and schedules the sounds; EventSound4
    /// refills the magazine and Event1 returns to ready, both at s_delley_9. Otherwise it only
    /// stamps the timer and clears reloadFlag.
    /// </summary>
    public virtual void Reload()
    {
        if(!this.GetComponent<Animation>().isPlaying && ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0))
        {
            if(this.caseCounter <= 0)
            {
                this.GetComponent<Animation>().Play(this.reload_E.name);
                this.actionCounter = 6;
                this.Invoke("EventSound3", this.s_delley_3);
                this.Invoke("EventSound3", this.s_delley_4);
                this.Invoke("EventSound3", this.s_delley_5);
                this.Invoke("EventSound3", this.s_delley_6);
                this.Invoke("EventSound3", this.s_delley_7);
                this.Invoke("EventSound", this.s_delley_8);
                this.Invoke("EventSound4", this.s_delley_9);
                this.Invoke("Event1", this.s_delley_9);
                Mlook.set_btn_flag(Mlook.BTN.RELOAD, 1u, false);
            }
        
            HandsWawing.timeCount = UnityEngine.Time.time;
            LevelManager.reloadFlag = 0;
        }
    
    }

    /// <summary>
    /// EventSound through EventSound4 play evSound entries 0 to 4 on event_dinamic, so the assigned
    /// array needs five clips for all of them to work.
    /// </summary>
    public virtual void EventSound()
    {
        this.event_dinamic.clip = this.evSound[0];
        this.event_dinamic.Play();
    }

    public virtual void EventSound1()
    {
        this.event_dinamic.clip = this.evSound[1];
        this.event_dinamic.Play();
    }

    public virtual void EventSound2()
    {
        this.event_dinamic.clip = this.evSound[2];
        this.event_dinamic.Play();
    }

    public virtual void EventSound3()
    {
        this.event_dinamic.clip = this.evSound[3];
        this.event_dinamic.Play();
    }

    /// <summary>
    /// Besides playing its sound, refills caseCounter to magazine; the shared count is left
    /// unchanged.
    /// </summary>
    public virtual void EventSound4()
    {
        this.event_dinamic.clip = this.evSound[4];
        this.event_dinamic.Play();
        this.caseCounter = this.magazine;
    }

    /// <summary>
    /// Invoked after a shot or a reload to return to the ready hip state.
    /// </summary>
    public virtual void Event1()
    {
        this.actionCounter = 0;
    }

    public virtual void Event2()
    {
        this.actionCounter = 5;
    }

    /// <summary>
    /// Makes FixedUpdate start a zoom-out.
    /// </summary>
    public virtual void Event3()
    {
        fovKey = 2;
    }

}
