/*
 * Removes an explosion object expTime seconds after it starts, first stopping child particle
 * emission and detaching its children so they outlive it.
 */
using UnityEngine;

[System.Serializable]
public class DestroyExplosion : MonoBehaviour {
	public float expTime;

	public DestroyExplosion (){
		expTime = 1f;
	}
	
	public virtual void  Start (){
		Invoke("KillRocket", expTime);
	}
	
	public virtual void  Update (){
	}
	
	public virtual void  KillRocket (){
		ParticleEmitter emitter = GetComponentInChildren<ParticleEmitter>();
		if (emitter) emitter.emit = false;
		transform.DetachChildren();
		Destroy(gameObject);
	}
}
