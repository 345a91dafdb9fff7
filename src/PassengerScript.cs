/*
 * Runs one passenger's boarding. Touching the bus's internal trigger while
 * parkingManager.isBusParked is true sets the shared group flag. Each passenger's Update then
 * enables DoorCamera, turns on its first child once and schedules cameraFadeDelay, which hides
 * that child, opens the bus door once and walks the NavMeshAgent to the gate. Entering the BusGate
 * trigger cancels pending calls, shows the second child, disables the camera and closes the door.
 * After 1.5 seconds, fadeOut activates the next parking and deactivates the passenger.
 */
using UnityEngine;
using UnityEngine.AI;

public class PassengerScript : MonoBehaviour {


    public PassengerParent passengerParent;
    public bool ispassengerMovingTowardGate;

    public Animation anim;
    public GameObject busGate;
    public NavMeshAgent navAgent;
    public ParkingManager parkingManager;
    public ParkingLevelManager parkingLevelManager;

    public Animator dooranim;

    /// <summary>
    /// Makes fadeIN run only once per passenger.
    /// </summary>
    bool isCameraFade=true;
    /// <summary>
    /// Makes the bus animator lookup and door opening happen once. The door is closed again at the
    /// gate.
    /// </summary>
    bool isDoorClosed = true;
    /// <summary>
    /// Set on reaching the gate, which ends the per-frame boarding block in Update.
    /// </summary>
    bool isAtGate;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animation>();
        navAgent = GetComponent<NavMeshAgent>();
        parkingManager = passengerParent.parkingManager;
        busGate = passengerParent.busGate;
        ispassengerMovingTowardGate = passengerParent.isPassengerMovingTowardGate;
        anim.CrossFade("standing");
    }

    // Update is called once per frame
    void Update () {

        // Copied from the parent each frame, so one passenger setting the shared flag starts
        // boarding for all of them.
        ispassengerMovingTowardGate = passengerParent.isPassengerMovingTowardGate;

        if (!ispassengerMovingTowardGate&&anim.IsPlaying("standing"))
        {
                anim.CrossFade("standing");
        }




        if (ispassengerMovingTowardGate && !isAtGate) {

            Debug.Log("Yes IsPassengaer Mov");
            GameObject.Find("DoorCamera").GetComponent<Camera>().enabled = true;
            if(isCameraFade)
            fadeIN();


            // Scheduled again on every frame until the passenger reaches the gate. OnTriggerEnter
            // then cancels whatever is pending.
            Invoke("cameraFadeDelay",1.5f);
           

        }
        
    }



    void fadeIN() {

        GameObject.Find("DoorCamera").transform.GetChild(0).gameObject.SetActive(true);
        isCameraFade = false;
    }


    void cameraFadeDelay() {

        Debug.Log("Dalrara");

        GameObject.Find("DoorCamera").transform.GetChild(0).gameObject.SetActive(false);

        if (isDoorClosed)
        {
            // The door animator is found by the Bus tag rather than assigned.
            dooranim = GameObject.FindWithTag("Bus").GetComponent<Animator>();

            dooranim.SetBool("DoorOpen",true);

            isDoorClosed = false;
        }


        // Runs again with each pending call, so the destination keeps refreshing while the
        // passenger walks.
        navAgent.SetDestination(busGate.transform.position);
        anim.CrossFade("walk");


    }

    void OnTriggerEnter(Collider col) {

        if (col.gameObject.tag == "BusGate")
        {
            
            isAtGate = true;
            // Stops any cameraFadeDelay calls still queued by Update, so the passenger isn't sent
            // back toward the gate.
            CancelInvoke("cameraFadeDelay");

            Debug.Log("Collision Detection= "+gameObject.name);
            Debug.Log("Collision Detection with other= " + col.gameObject.name);

            GameObject.Find("DoorCamera").transform.GetChild(1).gameObject.SetActive(true);
            GameObject.Find("DoorCamera").GetComponent<Camera>().enabled = false;
            dooranim.SetBool("DoorOpen", false);
            

            Invoke("fadeOut",1.5f);
            

        }

    }



    void fadeOut() {

        GameObject.Find("DoorCamera").transform.GetChild(1).gameObject.SetActive(false);

        dooranim = GameObject.FindWithTag("Bus").GetComponent<Animator>();
        GameObject.Find("DoorCamera").GetComponent<Camera>().enabled = false;
        dooranim.SetBool("DoorOpen", false);
        // Moves the level on to the next parking before deactivating this passenger.
        parkingLevelManager.ActivateNextParking();
        gameObject.SetActive(false);
    }

    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "BusInternelTrigger")
        {
            Debug.Log("Enter Trigger Stay");
            // Boarding starts only after the parking check has marked the bus parked.
            if (parkingManager.isBusParked)
            {
                passengerParent.isPassengerMovingTowardGate = true;
            }
        }
    }
}
