/*
 * Steps through parkings one at a time: Start shows the first, and each accepted
 * ActivateNextParking call hides the current entry and shows the next, stopping at the last. Calls
 * within two seconds of an accepted one are dropped until ActiveNext clears the flag.
 */
using UnityEngine;

public class ParkingLevelManager : MonoBehaviour
{
    public GameObject[] parkings;
    public int parkingIndex;
    bool isActiveNextparking;

    void Start()
    {
        parkings[0].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (parkingIndex > parkings.Length - 1)
        {
            parkingIndex = parkings.Length - 1;

        }
    }

    public void ActivateNextParking()
    {

        if (!isActiveNextparking)
        {
            if (parkingIndex + 1 >= parkings.Length)
            {
                return;
            }
            isActiveNextparking = true;
            Debug.Log("Yes Active NextParking");
            parkings[parkingIndex].SetActive(false);
            parkingIndex++;
            parkings[parkingIndex].SetActive(true);
            // Invoke finds ActiveNext by its name, so renaming that method leaves the flag set for
            // good.
            Invoke("ActiveNext", 2f);
        }
    }

    void ActiveNext()
    {
        isActiveNextparking = false;
    }
}
