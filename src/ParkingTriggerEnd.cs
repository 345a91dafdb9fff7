/*
 * Works like the ParkingManager corner trigger but feeds ParkingEndManager. tNum 1 to 4 selects t0
 * to t3, and any other value changes nothing.
 */
using UnityEngine;

public class ParkingTriggerEnd : MonoBehaviour {

    public int tNum;
    public ParkingEndManager tManager;
    /// <summary>
    /// Re-sets the flag on every physics step while a Player or Trailer collider is inside.
    /// </summary>
    void OnTriggerStay(Collider col) {
        if (col.tag == "Player" || col.tag == "Trailer") {
            if (tNum == 1) {
                tManager.t0 = true;
            } else if (tNum == 2) {
                tManager.t1 = true;

            }
            if (tNum == 3) {
                tManager.t2 = true;

            }
            if (tNum == 4) {
                tManager.t3 = true;

            }
        }

    }
    /// <summary>
    /// Any tagged collider leaving clears the flag, even if another one, such as the trailer, is
    /// still inside. It stays false until that collider's next stay callback.
    /// </summary>
    void OnTriggerExit(Collider col) {
        if (col.tag == "Player" || col.tag == "Trailer") {
            if (tNum == 1) {
                tManager.t0 = false;
            }
            if (tNum == 2) {
                tManager.t1 = false;

            }
            if (tNum == 3) {
                tManager.t2 = false;

            }
            if (tNum == 4) {
                tManager.t3 = false;

            }
        }
    }
}
