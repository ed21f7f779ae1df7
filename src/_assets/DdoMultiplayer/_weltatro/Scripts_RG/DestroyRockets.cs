/*
 * Rocket that explodes on its first contact or removes itself after lifeTime seconds. On collision
 * it spawns expl at the contact point aligned to the surface, pushes and notifies every rigidbody
 * in the overlap sphere, then removes itself as the timeout would.
 */
using UnityEngine;

[System.Serializable]
public class DestroyRockets : MonoBehaviour {
	public GameObject expl;
	public float explosionRadius;
	public float explosionPower;
	public float explosionDamage;
	public float lifeTime;
	
	public DestroyRockets (){
		explosionRadius = 10.0f;
        explosionPower = 200000.0f;
        explosionDamage = 200;
        lifeTime = 1.2f;
	}
	
	public virtual void  Start (){
		Invoke("KillRocket", lifeTime);
	}
	public virtual void  Update (){
	}
	public virtual void  OnCollisionEnter ( Collision  collision  ){
		Vector3 explosionPos  = transform.position;
		ContactPoint  contact  = collision.contacts[0];
		Quaternion  rot  = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Instantiate (expl, contact.point, rot);
		
		Collider[] colliders  = Physics.OverlapSphere (transform.position, explosionRadius);
		Vector3 closestPoint  = Vector3.zero;
		float distance  = 0.0f;
		foreach (Collider hit  in colliders){
			if (!hit) continue;
			if (hit.GetComponent<Rigidbody>()){
				hit.GetComponent<Rigidbody>().AddExplosionForce(explosionPower, transform.position, explosionRadius);
				closestPoint = hit.GetComponent<Rigidbody>().ClosestPointOnBounds(explosionPos);
				distance = Vector3.Distance(closestPoint, explosionPos);
				float hitPoints  = 1.0f - Mathf.Clamp01(distance / explosionRadius);
                hitPoints *= explosionDamage;
				// SendMessageUpwards reaches ApplyHit on this object and its parents, so
				// DestroyPlayer, DestroySPY and DestroyUFO all react with damage 1; objects
				// without a receiver are skipped.
				hit.GetComponent<Rigidbody>().SendMessageUpwards("ApplyHit", 1, SendMessageOptions.DontRequireReceiver);
			}
		}
		// Ends the rocket at the blast instead of waiting for lifeTime.
		KillRocket();
	}
	
	public virtual void  KillRocket (){
		ParticleEmitter emitter  = GetComponentInChildren<ParticleEmitter>();
		if (emitter) emitter.emit = false;
		transform.DetachChildren();
		Destroy(gameObject);
	}
}
