/*
 * Keeps the blood object hidden until a hit of at least one arrives, then shows it and sinks it
 * steadily; the hit also raises LevelManager's shared actionCounter flag.
 */
using UnityEngine;

[System.Serializable]
public class DestroyPlayer : MonoBehaviour {
	public GameObject blood;
	private int actionCounter;
	
	public virtual void  Start (){
		blood.GetComponent<Renderer>().enabled = false;
		actionCounter = 0;
	}
	
	public virtual void  Update (){
		if (actionCounter > 0) {
			// Scaled by deltaTime, so the blood sinks 0.03 units per second; at 60 fps that is
			// 0.0005 per frame.
			float yCoord  = blood.transform.localPosition.y - 0.03f* Time.deltaTime;
			Vector3 tmpBlood  = blood.transform.localPosition;
            tmpBlood.y = yCoord;
			blood.transform.localPosition = tmpBlood;
		}
	}
	
	public virtual void  ApplyHit ( int  damage  ){
		if (damage >= 1) {
			blood.GetComponent<Renderer>().enabled = true;
			actionCounter = 1;
			LevelManager.actionCounter = 1;
				
			LevelManager.caseVal = 1 ^ LevelManager.scoreKey2;
		}
	}
}
