/*
 * Decides when a vehicle counts as parked in the end bay from six flags set by trigger components:
 * t0 to t3, tFront and tBack. While all six hold, Update colors the bay green, shows a countdown,
 * stops the game's running coroutine and starts CheckTimeToFinish once. If any flag drops, it
 * cancels that check, moves endTime back to four seconds ahead and colors the bay red. When the
 * check survives its four-second wait, it marks the level finished, tells the HUD and sets
 * isBusParked, and from then on Update does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParkingEndManager : MonoBehaviour {

    public bool t1, t2, t3, t0, tFront, tBack;
    public HUDMenuController hudmenuController;
    public GameObject TimerCountMen;
    /// <summary>
    /// isFinish is true only on frames where all six flags hold, and the finish check reads it
    /// after its wait. isLevelFinished freezes Update once the level is done.
    /// </summary>
    bool isFinish, isLevelFinished, isScored;
    float endTime;
    public Text CountDownText;
    [HideInInspector]
    public int CollisionCount;
    public MeshRenderer ParkRenderer;
    public AudioSource AlarmSound;
    public AudioClip clipSucces, clipLost;
    AudioSource audioSource;
    public bool timeLimit, isBusParked;
    bool canShowCountdown = true;
    /// <summary>
    /// Handle to the pending finish check, or null when none is running, so Update starts at most
    /// one and can cancel it.
    /// </summary>
    Coroutine finishCoroutine;

    void Awake () {
		// Falls back to a scene search when no controller was assigned in the Inspector.
		if (!hudmenuController) {
			hudmenuController = FindObjectOfType<HUDMenuController> ();
		}
	}
    IEnumerator Start() {
        endTime = Time.time + 4;
        CountDownText.text = 3.ToString();
        audioSource = gameObject.AddComponent<AudioSource>();
        // A spatialBlend of 0 makes this source play as non-positional 2D audio.
        audioSource.spatialBlend = 0;
        audioSource.playOnAwake = false;
        audioSource.loop = false;
        yield return new WaitForSeconds(0.03f);
    }

    void Update() {
        if (!isLevelFinished) {
            if (t0 && t2 && t3 && t1 && tFront && tBack) {
                if (finishCoroutine == null)
                    finishCoroutine = StartCoroutine(CheckTimeToFinish());
                // Runs every frame while parked, so the game coroutine stays stopped for as long
                // as the vehicle is in position.
                if (GameMaster.instance.gameCoroutine != null)
                    StopCoroutine(GameMaster.instance.gameCoroutine);
                Debug.Log("Level Finished");
                isFinish = true;
                ParkRenderer.material.color = Color.green;
                if (canShowCountdown) {
                    TimerCountMen.SetActive(true);
                    CountDownText.gameObject.SetActive(true);
                }
                // Truncates the time left. On the first parked frame endTime is about 4 minus one
                // frame away, so it shows 3, then 2, 1 and 0. A negative value is clamped to 0.
                int seconds = (int)(endTime - Time.time);
                if (seconds < 0)
                {
                    Debug.Log("Level Completed");
                    seconds = 0;
                }
                CountDownText.text = seconds.ToString();
            }
            else
            {
                if (finishCoroutine != null) {
                    StopCoroutine(finishCoroutine);
                    finishCoroutine = null;
                }
                isBusParked = false;
                isFinish = false;
                TimerCountMen.SetActive(false);
                // Re-arming endTime every unparked frame means the countdown always restarts from
                // a full four seconds.
                endTime = Time.time + 4;
                CountDownText.text = 3.ToString();
                ParkRenderer.material.color = Color.red;
            }
        }
    }
    IEnumerator CheckTimeToFinish() {
        // If any flag drops during this wait, Update stops the coroutine, so the check below runs
        // only after four uninterrupted parked seconds.
        yield return new WaitForSeconds(4);
            // isScored stops completion from running twice.
            if (isFinish && !isScored) {
            isScored = true;
            isLevelFinished = true;
            // Without a HUD controller the level is still marked finished, but OnLevelComplete and
            // the GameMaster flag are skipped.
            if (hudmenuController)
            {
                hudmenuController.OnLevelComplete();
                GameMaster.islevelComplete = true;
                StopCoroutine(GameMaster.instance.timeDown());
            }
            Debug.Log("Level FinishedDddd");
            TimerCountMen.SetActive(false);
            isBusParked = true;
            CountDownText.gameObject.SetActive(false);
        }
    }
}
