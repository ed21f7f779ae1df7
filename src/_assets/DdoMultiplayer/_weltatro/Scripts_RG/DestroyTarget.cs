/*
 * Destroys its object expTime seconds after it starts, one second unless changed.
 */
using UnityEngine;

[System.Serializable]
public class DestroyTarget : MonoBehaviour {
	public  float expTime;
	public DestroyTarget (){
		expTime = 1f;
	}
	public    virtual void  
		Start (){
		Invoke("KillRocket", expTime);
	}
	public    virtual void  
		Update (){
	}
	public    virtual void  
		KillRocket (){
		Destroy(gameObject);
	}
	}
