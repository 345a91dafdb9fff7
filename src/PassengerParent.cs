/*
 * Holds state shared by a group of passengers: the bus gate they walk to, the ParkingManager they
 * check, and isPassengerMovingTowardGate, which each PassengerScript reads every frame.
 */
using UnityEngine;

public class PassengerParent : MonoBehaviour {


    public PassengerScript[] passengers;
    public GameObject busGate;
    /// <summary>
    /// A PassengerScript sets this to true once the bus is parked, and every passenger in the group
    /// then starts boarding.
    /// </summary>
    public bool isPassengerMovingTowardGate;
    public ParkingManager parkingManager;
   

    // Use this for initialization
    void Start () {

        
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void WalkTowardsBus()
    {
        if (isPassengerMovingTowardGate)
        {
            for (int i = 0; i < passengers.Length; i++)
            {

            }

            
        }
    }
}
