using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScript : MonoBehaviour
{
    public GameObject _music;

    private bool created = false;

    public static SplashScript instance = null;

    void Start()
    {
        // Game launch, load stored data
        DataCentre.Load();

        if (!DataCentre.noAds)
        {
        }

        // Show start sequence ad
        AdManager.Instance.ShowSequence(0);

        if (instance == null)
        {
            instance = this;
        }

        if (!created)
        {
            // Persist music across scenes
            DontDestroyOnLoad(_music);
        }
        else
        {
            // Music persistence for script will destroy any instance for the current scene, which has a different instance of the music object
            // This will keep music across scenes uninterrupted.
            Destroy(_music);
        }

        StartCoroutine(LoadUnityIAP());
        // Applies app-wide and stays in effect after this scene unloads.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Update()
    {
    }

    IEnumerator LoadUnityIAP()
    {
        // Realtime wait ignores Time.timeScale, so the two seconds pass even when the game is
        // paused.
        yield return new WaitForSecondsRealtime(2);
        SceneManager.LoadSceneAsync("UnityIAP");
    }

}
