/*
 * Offers a revive after the bus crashes or time runs out. OnEnable pauses the game and registers
 * the static instance. It finds GameMaster and BusCollision, then shows the crash button or the
 * time-up button. Watching the ad sets RewardType 5 or 6 for RewardManager, which then calls
 * AfterReward or AfterReward_Timeup to return to the previous menu and resume play. Cancel leads
 * to the level-failed menu instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class revivepanelscript  : IMenuController
{

    public GameObject revivePanel;
    public GameObject busdown_btn;
    public GameObject timeUp_btn;


    public IMenuController LevelFailed;

    public BusCollision buscollision;
    private GameMaster gamemaster;


    public static revivepanelscript instance;

    void OnEnable()
    {

        Time.timeScale = 0;
        // Only the first enabled panel registers. A later one does not replace it.
        if (instance == null)
        {
            instance = this;
        }

        if (!gamemaster)
        {
            gamemaster = FindObjectOfType<GameMaster>();
        }
        if (!buscollision)
        {
            buscollision = FindObjectOfType<BusCollision>();
        }



        if (gamemaster)
        {
            // Zero or negative remaining time is treated as time up; anything else as a crash.
            if (gamemaster.currentGameTime <= 0) // CHECK WHETHER TIME IS UP
            {
                // ENABLE TIME BUTTON
                busdown_btn.SetActive(false);
                timeUp_btn.SetActive(true);
            }
            else //BUS CRASHED
            {
                // ENABLE CRASH BUTTON
                busdown_btn.SetActive(true);
                timeUp_btn.SetActive(false);
            }
        }
    }


    public void CancelBtn()
    {
        revivePanel.SetActive(false);
        OnLevelFailed();
        // The 0.3-second Invoke in OnLevelFailed runs on scaled time, so it only elapses once
        // timeScale is back to 1.
        Time.timeScale = 1;
    }




    public void watchvideo_busDown()
    {
        RewardManager.Instance.RewardType = 5;
        AdManager.Instance.ShowSequence(4);
    }
    public void watchvideo_TimeUp()
    {
        RewardManager.Instance.RewardType = 6;
        AdManager.Instance.ShowSequence(4);
    }

    public void AfterReward()
    {
        SwitchPreviousMenu();
        buscollision.spwanafterwatchADD(); //AFTER VIDEO WATCH
        Time.timeScale = 1;
    }


    public void AfterReward_Timeup()
    {
        SwitchPreviousMenu();
        if (gamemaster)
        {
            // Example: totalGameTime 120 resumes play with currentGameTime 60.
            gamemaster.currentGameTime = (gamemaster.totalGameTime / 2); //AFTER VIDEO WATCH
        }
        Time.timeScale = 1;
    }


    #region Override

    public override void OnLevelFailed()
    {
        Debug.Log("level fail");
        base.OnLevelFailed();
        // The delay lets the base failure handling run before the failed menu is switched in.
        Invoke("ActiveFail", 0.3f);

    }


    void ActiveFail()
    {
        SwitchNextMenu(LevelFailed);
    }

    #endregion
}
