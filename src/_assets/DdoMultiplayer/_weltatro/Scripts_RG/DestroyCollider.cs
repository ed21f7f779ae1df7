/*
 * Disables this object's collider and destroys the object as soon as it collides with anything.
 */
using UnityEngine;

[System.Serializable]
public class DestroyCollider : MonoBehaviour {

	public virtual void  
		Start (){
		
	}

	public virtual void  
		Update (){
	
	}

	public virtual void  
		OnCollisionEnter ( Collision  collision  ){
		KillCollider ();
	}

	public virtual void  KillCollider (){
		GetComponent<Collider>().enabled = false;
		Destroy (gameObject);
	}
}
