/*
 * One of four corner triggers for a ParkingManager. While a collider tagged Player or Trailer
 * stays inside, it sets the flag for its tNum (1 to t0, 2 to t1, 3 to t2, 4 to t3), and it clears
 * that flag on exit. Other tNum values change nothing.
 */
using UnityEngine;

public class ParkingEndTrigger : MonoBehaviour {

	public int tNum;
	public ParkingManager tManager;
	/// <summary>
	/// Runs each physics step, so the flag is set again even after another tagged collider's exit
	/// cleared it.
	/// </summary>
	void OnTriggerStay(Collider col) {
		if(col.tag == "Player" || col.tag == "Trailer"){
			if(tNum == 1){
				tManager.t0 = true;
			}
			else if(tNum == 2){
				tManager.t1 = true;
				
			}if(tNum == 3){
				tManager.t2 = true;
				
			}
			if(tNum == 4){
				tManager.t3 = true;
				
			}
		}

	}
	void OnTriggerExit(Collider col) {
		if(col.tag == "Player" || col.tag == "Trailer"){
			if(tNum == 1){
				tManager.t0 = false;
			}
			if(tNum == 2){
				tManager.t1 = false;
				
			}if(tNum == 3){
				tManager.t2 = false;
				
			}
			if(tNum == 4){
				tManager.t3 = false;
				
			}
		}
	}
}
