/*
 * Fires one raycast shot whenever the static actionCounter equals 1. The shot pushes any struck
 * rigidbody, sends it an ApplyHit message, and puts a bullet-hole decal and particles on rough
 * surfaces. Every frame the emitter is also yawed by the shared acuracy value, and its base gets a
 * random roll. FireOneShot sets actionCounter back to 0, so each trigger gives one shot.
 */
using System;
using UnityEngine;

[Serializable]
public class ShootingEmiter : MonoBehaviour
{
    public GameObject rayEmitBase;
    public Transform buletsHole;
    public Transform buletsHole2;
    public int shotRange;
    public int shotForce;
    public int damage;
    /// <summary>
    /// Static and shared by every emitter; Update turns it into a yaw in degrees, so 20 gives 2
    /// degrees.
    /// </summary>
    public static int acuracy;
    public float delta;
    public ParticleEmitter hitParticles;
    /// <summary>
    /// Setting this to 1 asks for one shot on the next Update, and FireOneShot clears it.
    /// </summary>
    public static int actionCounter;

    public ShootingEmiter()
    {
        this.shotRange = 40000;
        this.shotForce = 10000;
        this.damage = 1;
    }

    public virtual void Start()
    {
        this.hitParticles = GetComponentInChildren<ParticleEmitter>();
        if (this.hitParticles)
            this.hitParticles.emit = false;
    }

    public virtual void Update()
    {
        // localEulerAngles is set outright each frame, so the yaw does not build up; pitch and
        // roll stay zero.
        this.delta = acuracy * 0.1f;
        transform.localEulerAngles = new Vector3(0, this.delta, 0);
        // Rotate adds to the current rotation, so the base keeps spinning by a random 0 to 99
        // degrees each frame.
        rayEmitBase.transform.Rotate(0, 0, UnityEngine.Random.Range(0, 100));
        // Emission is switched off every frame, so the emission turned on by a rigidbody hit lasts
        // at most until the next Update.
        if (this.hitParticles)
            this.hitParticles.emit = false;
        if (actionCounter == 1)
        {
            // hitPoint is cleared before the shot, so a value is left only if a hit receiver sets
            // it.
            LevelManager.hitPoint = 0;
            this.FireOneShot();
        }
    }

    public virtual void FireOneShot()
    {
        var forward = transform.TransformDirection(Vector3.forward);
        RaycastHit hit;
        Debug.DrawLine(this.transform.position, forward * (this.shotRange), Color.red);
        if (Physics.Raycast(this.transform.position, forward, out hit))
        {
            if (hit.rigidbody)
            {
                hit.rigidbody.AddForceAtPosition(this.shotForce * forward, hit.point);
                // SendMessageUpwards calls ApplyHit on the hit object and its parents, such as
                // MovingTargetZone or RigBodyHit; DontRequireReceiver avoids an error when none of
                // them has the method.
                hit.collider.SendMessageUpwards("ApplyHit", this.damage, SendMessageOptions.DontRequireReceiver);
                if (this.hitParticles)
                    this.hitParticles.emit = true;
            }
            else
                LevelManager.hitPoint = 0;
            // Only colliders whose physic material has dynamic friction above 0.1 get a decal.
            if (hit.collider && hit.collider.material.dynamicFriction > 0.1f)
            {
                var holeRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
                Transform hole = null;
                // Target.holeType picks which of the two decal prefabs is used.
                if (Target.holeType == 0)
                    hole = Instantiate(this.buletsHole, hit.point, holeRotation) as Transform;
                if (Target.holeType == 1)
                    hole = Instantiate(this.buletsHole2, hit.point, holeRotation) as Transform;
                // Parenting the decal to the struck transform makes it move with that object.
                hole.parent = hit.transform;
            }
        }
        // The particle emitter is moved to the hit point and turned to the surface normal, and it
        // bursts only on surfaces rough enough for a decal.
        if (this.hitParticles)
        {
            this.hitParticles.transform.position = hit.point;
            this.hitParticles.transform.rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
            if (hit.collider && hit.collider.material.dynamicFriction > 0.1f)
                this.hitParticles.Emit();
        }
        actionCounter = 0;
    }
}
