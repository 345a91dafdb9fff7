/*
 * Grants rewards for watched ads, chosen by RewardType. ManageAllRewards handles types 1 to 4 by
 * adding one to a PlayerPrefs counter, but only when the matching is* flag is 1. Types 5 and 6
 * resume time and call back into revivepanelscript. Each grant sets a private latch that blocks
 * repeats, and a one-second Invoke clears it. The cash paths clear their is* flag at the same
 * moment. Awake and the Instance getter keep one instance alive across scene loads.
 */
using UnityEngine;

public class RewardManager : MonoBehaviour
{
    

    #region Singleton

    public static RewardManager _instance;
   

    

    /// <summary>
    /// If no instance is registered yet, it searches the scene and marks the one it finds as
    /// persistent. If none exists it returns null.
    /// </summary>
    public static RewardManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<RewardManager>();
                if (_instance != null && _instance.gameObject != null)
                {
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }
            return _instance;
        }
    }

    #endregion

    /// <summary>
    /// Callers set this before ManageAllRewards; revivepanelscript sets 5 or 6. Values outside 1 to
    /// 6 grant nothing.
    /// </summary>
    public int RewardType;
  
   
    /// <summary>
    /// Each flag must equal 1 for its cash reward to be granted. A reset clears it one second after
    /// a grant, so it has to be set again before the next one.
    /// </summary>
    public int is3000;
    public int is5000;
    public int is10000;
    public int is20000;




    /// <summary>
    /// Latches, set to 1 when a reward is granted. While set, further calls for that type do
    /// nothing.
    /// </summary>
    private int abFreeCash1;
    private int abFreeCash2;
    private int abFreeCash3;
    private int abFreeCash4;

    private int abFreeTime;

    private RewardManager()
    {
    }

    /// <summary>
    /// The first instance registers itself and persists. Any later copy destroys its own
    /// GameObject, so only one survives scene loads.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {

      
    }

    // Update is called once per frame
    void Update()
    {
        
      
    }


    public void ManageAllRewards()
    {

        //------------------------------ CASH --------------------------------


        if (RewardType == 1)
        {
            // Example: RewardType 1, is3000 1, latch 0. "AdsIncrement2000" goes from 3 to 4 and
            // the latch is set. A repeat call within one second changes nothing. After that
            // second, both the latch and is3000 are 0 again.
            if (abFreeCash1 == 0)
            {
                if (is3000 == 1)
                {
                    abFreeCash1 = 1;
                    PlayerPrefs.SetInt("AdsIncrement2000", PlayerPrefs.GetInt("AdsIncrement2000") + 1);
                    Invoke("ResetABFreeCash1", 1f);
                    Invoke("ResetIS3000", 1f);
                }

            }
        }
        else if (RewardType == 2)
        {
            if (abFreeCash2 == 0)
            {
                if (is5000 == 1)
                {
                    abFreeCash2 = 1;
                    PlayerPrefs.SetInt("AdsIncrement5000", PlayerPrefs.GetInt("AdsIncrement5000") + 1);
                    Invoke("ResetABFreeCash2", 1f);
                    Invoke("ResetIS5000", 1f);
                }

            }
        }
        else if (RewardType == 3)
        {
            if (abFreeCash3 == 0)
            {
                if (is10000 == 1)
                {
                    abFreeCash3 = 1;
                    PlayerPrefs.SetInt("AdsIncrement10000", PlayerPrefs.GetInt("AdsIncrement10000") + 1);
                    Invoke("ResetABFreeCash3", 1f);
                    Invoke("ResetIS10000", 1f);
                }

            }
        }

        else if (RewardType == 4)
        {
            if (abFreeCash4 == 0)
            {
                if (is20000 == 1)
                {
                    abFreeCash4 = 1;
                    PlayerPrefs.SetInt("AdsIncrement20000", PlayerPrefs.GetInt("AdsIncrement20000") + 1);
                    Invoke("ResetABFreeCash4", 1f);
                    Invoke("ResetIS20000", 1f);
                }
            }
        }


        //------------------------------ TIME --------------------------------


        else if (RewardType == 5)
        {
            if (abFreeTime == 0)
            {
                abFreeTime = 1;
                // The revive panel paused the game on enable, so time is restored before its
                // callback runs.
                Time.timeScale = 1;
                // Depends on revivepanelscript.instance, which is only assigned in that panel's
                // OnEnable.
                revivepanelscript.instance.AfterReward();
                Invoke("ResetABFreeTime", 1f);
            }
        }
        else if (RewardType == 6)
        {
            if (abFreeTime == 0)
            {
                abFreeTime = 1;
                Time.timeScale = 1;
                revivepanelscript.instance.AfterReward_Timeup();
                Invoke("ResetABFreeTime", 1f);
            }
        }
       
    }

    /// <summary>
    /// These resets are called only through Invoke by name, so the method names must match the
    /// strings exactly.
    /// </summary>
    void ResetABFreeCash1()
    {
        abFreeCash1 = 0;
    }
    void ResetIS3000()
    {
        is3000 = 0;
    }

    void ResetABFreeCash2()
    {
        abFreeCash2 = 0;
    }
    void ResetIS5000()
    {
        is5000 = 0;
    }

    void ResetABFreeCash3()
    {
        abFreeCash3 = 0;
    }
    void ResetIS10000()
    {
        is10000 = 0;
    }

    void ResetABFreeCash4()
    {
        abFreeCash4 = 0;
    }
    void ResetIS20000()
    {
        is20000 = 0;
    }

   void ResetABFreeTime()
    {
        abFreeTime = 0;
    }
}
