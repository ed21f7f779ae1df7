/*
 * Moves a hand through a repeating wave in FixedUpdate, timed from a shared clock. For two seconds
 * it glides toward pos0 with zeroed rotation, then timed windows nudge the X and Y angles by
 * angDelta in alternating directions; at ten seconds the clock winds back to the two-second mark.
 */
using UnityEngine;

[System.Serializable]
public class HandsWawing : MonoBehaviour {
	public float Speed;
	public Vector3 netral;
	public Transform pos0;
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public int counter;
	public int delley;
	public float angX;
	public float angY ;
	public float angZ;
	public float angDelta;
	
	/// <summary>
	/// Static, so every instance shares one start time and the last Start to run resets it for all.
	/// </summary>
	[System.NonSerialized]
    public static float timeCount;	
	
	public HandsWawing (){
		Speed = 2;	
		netral = Vector3.zero;
		delley = 5;
		angDelta = 0.01f;
	}
	public virtual void  Start (){
		timeCount = Time.time;
	}
	
	public virtual void  Update (){
			
	}
	
	public virtual void  FixedUpdate (){
	    Vector3 pos0T  = pos0.TransformPoint(Vector3.zero);
		counter += 1;
		// Updates once every delley fixed steps; once delley reaches zero the test passes every
		// step.
		if(counter >= delley){
			if (Time.time - timeCount < 2){
				delley = 5;
			    transform.position = Vector3.SmoothDamp(transform.position, pos0T, ref netral, 0.5f);
				angX = 0;
				angY = 0;
				angZ = 0;
				transform.localEulerAngles = new Vector3(angX, angY, angZ);
			}
			if ((Time.time - timeCount >= 2) && (Time.time - timeCount <= 3)){
				angX = angX + angDelta;
				angY = angY + angDelta;
				angZ = 0;
				transform.localEulerAngles = new Vector3(angX, angY, angZ);
			}
			if ((Time.time - timeCount >= 3) && (Time.time - timeCount <= 5)){
				angX = angX - angDelta;
				angY = angY - angDelta;
				angZ = 0;
				transform.localEulerAngles = new Vector3(angX, angY, angZ);
			}
			if ((Time.time - timeCount >= 5) && (Time.time - timeCount <= 7)){
				angX = angX + angDelta;
				angY = angY - angDelta;
				angZ = 0;
				transform.localEulerAngles = new Vector3(angX, angY, angZ);
			}
			if ((Time.time - timeCount >= 7) && (Time.time - timeCount <= 9)){
				angX = angX - angDelta;
				angY = angY + angDelta;
				angZ = 0;
				transform.localEulerAngles = new Vector3(angX, angY, angZ);
				// Shrinking delley speeds the wave up; it can go below zero here and is clamped
				// only at the wrap.
				delley = delley - 1;
			}
			if ((Time.time - timeCount >= 9) && (Time.time - timeCount <= 10)){
				angX = angX + angDelta;
				angY = angY + angDelta;
				angZ = 0;
				transform.localEulerAngles = new Vector3(angX, angY, angZ);
				delley = delley - 2;
			}
			if (Time.time - timeCount > 10){
				timeCount = Time.time - 2;
				delley = delley - 2;
				if(delley <=0) delley = 0;
			}
			counter = 0;
		}
	}
}
