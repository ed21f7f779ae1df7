/*
 * Destroys its object on the first frame that LevelManager.actionCounter reads zero.
 */
using UnityEngine;

[System.Serializable]
public class DestroyPrefab : MonoBehaviour {
	
	public virtual void  Start (){}
	
	public virtual void  Update (){
		if (LevelManager.actionCounter == 0) Destroy (gameObject);
	}
}
