/*
 * Lives for expTime seconds, but if it collides or gets an ApplyHit of at least one first, it
 * spawns RocketRG at its own position and rotation and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class DestroySPY : MonoBehaviour {
	public float expTime;
	public GameObject RocketRG;
	
	public DestroySPY (){
		expTime = 1f;
	}
	
	public virtual void  Start (){
		Invoke("KillRocket", expTime);
	}
	
	public virtual void  Update (){
	
	}
	
	public virtual void  KillRocket (){
		Destroy(gameObject);
	}
	
	public virtual void  ApplyHit ( int  damage  ){
		if (damage >= 1) {
			Instantiate (RocketRG, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
	
	public virtual void  OnCollisionEnter ( Collision  collision  ){
		Instantiate (RocketRG, transform.position, transform.rotation);
		Destroy (gameObject);
	}
	}
