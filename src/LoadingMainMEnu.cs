using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class LoadingMainMEnu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadMainMenu());
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     IEnumerator LoadMainMenu()
    {
        // Realtime wait ignores Time.timeScale, so the menu still loads if time is paused.
        yield return new WaitForSecondsRealtime(2f);
        SceneManager.LoadSceneAsync("MainMenu");

    }
}
