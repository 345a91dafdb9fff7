/*
 * Pause menu. On enable it freezes game time, shows banner ads unless noAds is set, highlights the
 * saved control scheme and queues a flip of DataCentre.LevelPauseAd. Resume restores time and
 * returns to the previous menu after 0.2 seconds. Home and Restart restore time, detach the HUD
 * buttons when their parent is named HUD, and load a scene. Each frame Update refreshes the
 * departure timer, coins and score and calls the GameMaster's car control.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuController : IMenuController
{
    public Text TotalCoinsText;
    public Text TotalScoreText;

    public Text departureTimetext;
    public GameObject[] highlighter;

    private int minutes;
    private int sec;

    public GameMaster gamemaster;

    void OnEnable()
    {
        Time.timeScale = 0;
        if (!DataCentre.noAds)
            FBManager.Instance.ShowBanner(AudienceNetwork.AdPosition.BOTTOM);
        if (!DataCentre.noAds)
            AdManager.Instance.ShowBanner();

        if (!gamemaster)
        {
            gamemaster = FindObjectOfType<GameMaster>();
        }

        // Defaults the control scheme to 0, so the highlighter lookup below has a stored index.
        if (!PlayerPrefs.HasKey("CarControl"))
        {
            PlayerPrefs.SetInt("CarControl", 0);
        }
        // The stored index must be within the highlighter array.
        highlighter[PlayerPrefs.GetInt("CarControl")].SetActive(true);

        // Alternates LevelPauseAd between 0 and 1 on successive pauses.
        if (DataCentre.LevelPauseAd == 0)
        {
            // Invoke counts scaled time, and timeScale is 0 here, so this flip happens only about
            // one second after play resumes.
            Invoke("LevelPauseAdInt1", 1f);
        }
        else
        {
            Invoke("LevelPauseAdInt0", 1f);
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void OnDisable()
    {
        FBManager.Instance.HideBanner();
    }

    public void busControll(int index)
    {
        PlayerPrefs.SetInt("CarControl", index);
    }


    void LevelPauseAdInt1()
    {
        DataCentre.LevelPauseAd = 1;
    }

    void LevelPauseAdInt0()
    {
        DataCentre.LevelPauseAd = 0;
    }

    public void Pause()
    {
    }

    public void Resume() //BUTTON INVOKE
    {
        // timeScale must be restored first, or the scaled-time Invoke below would never fire.
        Time.timeScale = 1f;
        Invoke("ResumeWait", 0.2f);
    }

    public void Home() //BUTTON INVOKE
    {
        Time.timeScale = 1;
        if (gamemaster.hudbuttons.transform.parent.name == "HUD")
        {
            gamemaster.hudbuttons.transform.parent = null;
        }
        Singleton<MenuManager>.Instance.LoadScene("MainMenu");
    }

    public void Restart()
    {
        Time.timeScale = 1;
        // EnvID 1, 2 and 3 load scene indices 1, 2 and 3. EnvID 3 skips the HUD detach, and any
        // other value loads nothing.
        if (DataCentre.EnvID == 1)
        {
            if (gamemaster.hudbuttons.transform.parent.name == "HUD")
            {
                gamemaster.hudbuttons.transform.parent = null;
            }
            Singleton<MenuManager>.Instance.LoadScene(1);
        }
        else if (DataCentre.EnvID == 2)
        {
            if (gamemaster.hudbuttons.transform.parent.name == "HUD")
            {
                gamemaster.hudbuttons.transform.parent = null;
            }
            Singleton<MenuManager>.Instance.LoadScene(2);
        }
        
        else if(DataCentre.EnvID == 3)
        {
            Singleton<MenuManager>.Instance.LoadScene(3);
        }
    }

    public override void Update()
    {
        // Update still runs while timeScale is 0, so the paused menu keeps showing current values.
        if (gamemaster)
        {
            // departureTime is in seconds. For 125.7 this gives minutes 2 and sec 5, shown as "2 :
            // 05".
            minutes = Mathf.FloorToInt(gamemaster.departureTime / 60f);
            sec = Mathf.FloorToInt(gamemaster.departureTime - minutes * 60);
            departureTimetext.text = minutes + " : " + sec.ToString("00");
        }
        


        if (gamemaster)
        {
            gamemaster.carcontrol();
        }
        TotalCoinsText.text = DataCentre.Coins.ToString();
        TotalScoreText.text = DataCentre.Score.ToString();
    }

    private void ResumeWait()
    {
        SwitchPreviousMenu();
    }
}
