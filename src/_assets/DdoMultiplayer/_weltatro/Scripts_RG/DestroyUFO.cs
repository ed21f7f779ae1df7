using UnityEngine;

[System.Serializable]
public class DestroyUFO : MonoBehaviour {
	public GameObject expl;
	private GameObject copyExpl;
	
	public virtual void  Start (){}
	
	public virtual void  Update (){}
	
	public virtual void  ApplyHit ( int  damage  ){
		if (damage >= 1) {
			copyExpl =  (GameObject) Instantiate (expl, transform.position, transform.rotation);
			Destroy (gameObject);
			Destroy (gameObject, 5);
			ParticleEmitter emitter = (ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter));
			if (emitter) emitter.emit = false;
			transform.DetachChildren();
		}
	}
}
