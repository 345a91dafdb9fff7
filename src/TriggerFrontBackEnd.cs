/*
 * Sets ParkingEndManager.tFront when a Front-tagged collider enters a Front-type trigger, and sets
 * tBack when a Back-tagged collider enters any other type. Each flag is cleared on exit, and
 * because it uses enter instead of stay, a cleared flag returns only on the next entry.
 */
using UnityEngine;

public class TriggerFrontBackEnd : MonoBehaviour {

	public ParkingEndManager manager;
	public TriggerTypeEnd triggerType;
	void OnTriggerEnter(Collider col){
		if(triggerType == TriggerTypeEnd.Front){
			if(col.tag == "Front"){
				manager.tFront = true;
			}
		}
		else{
			if(col.tag == "Back"){
				manager.tBack = true;
			}
		}
	}
	void OnTriggerExit(Collider col){
		if(triggerType == TriggerTypeEnd.Front){
			if(col.tag == "Front"){
				manager.tFront = false;
			}
		}
		else{
			if(col.tag == "Back"){
				manager.tBack = false;
			}
		}
	}
}
