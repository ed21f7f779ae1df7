/*
 * On a hit of at least one, spawns expl at the object's pose, stops child particle emission and
 * detaches the children before the object is removed.
 */
using UnityEngine;

[System.Serializable]
public class DestroyUFO : MonoBehaviour {
	public GameObject expl;
	
	public virtual void  Start (){}
	
	public virtual void  Update (){}
	
	public virtual void  ApplyHit ( int  damage  ){
		if (damage >= 1) {
			Instantiate (expl, transform.position, transform.rotation);
			Destroy (gameObject);
			Destroy (gameObject, 5);
			ParticleEmitter emitter = GetComponentInChildren<ParticleEmitter>();
			if (emitter) emitter.emit = false;
			transform.DetachChildren();
		}
	}
}
