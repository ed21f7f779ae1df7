/*
 * Plays the targetHit clip and clears LevelManager.hitPoint when a hit arrives with damage exactly
 * 1, at a volume read from the saved "shooting_sound" preference.
 */
using System;
using UnityEngine;

[Serializable]
public class RigBodyHit : MonoBehaviour
{
    public AudioSource dinamic;
    public AudioClip targetHit;

    public virtual void Start()
    {
        // PlayerPrefs.GetFloat returns 0 when the key was never saved, which mutes this source.
        dinamic.volume = PlayerPrefs.GetFloat("shooting_sound");
    }

    public virtual void Update()
    {
    }

    public virtual void ApplyHit(int damage)
    {
        if (damage == 1)
        {
            LevelManager.hitPoint = 0;
            dinamic.clip = this.targetHit;
            dinamic.Play();
        }
    }
}
