/*
 * Handles an ApplyHit message by adding this zone's points to the shared LevelManager score and
 * recording the hit.
 */
using System;
using UnityEngine;

[Serializable]
public class MovingTargetZone : MonoBehaviour
{
    public int zoneValue;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void ApplyHit(int damage)
    {
        if (damage >= 1)
        {
            // Puts the target set manager into state 10, which some of its level branches read as
            // a request to raise the next target.
            T_SET_MANAGER.actionCounter = 10;
            // scoreVal is kept XOR-masked with scoreKey1, so it is unmasked, increased by
            // zoneValue, then masked again; zoneValue 5 adds exactly 5.
            LevelManager.scoreVal = ((LevelManager.scoreVal ^ LevelManager.scoreKey1) + zoneValue) ^ LevelManager.scoreKey1;
            LevelManager.hitPoint = zoneValue;
            LevelManager.hitCount++;
        }
    }
}
