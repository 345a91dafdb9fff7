/*
 * Runs the main menu. Button handlers only write the "Sound" and "Music" flags to PlayerPrefs or
 * flip isExit. Update reads that state again every frame to choose which button of each pair is
 * visible, mute the main camera's AudioSource, and pick between the main and exit panels. So a
 * click changes the screen on the next frame, not at once.
 */
using UnityEngine;

public class FunctionScript : MonoBehaviour {

	public GameObject sound, soundOff;
	public GameObject music, musicOff;
	public GameObject mainCamera;
	public GameObject MainMenuPanel, ExitMenuPanel;

	public bool isExit;

	void Start ()
	{
		Invoke("BannerFunc",2);
	}
	void Update () 
	{
		// A stored 1 hides the sound button and shows its "off" twin. 0 or a missing key shows the
		// sound button, because GetInt returns 0 by default.
		if (PlayerPrefs.GetInt ("Sound") == 1)
		{
			sound.SetActive(false);
			soundOff.SetActive (true);
		} 
		else 
		{
			sound.SetActive(true);
			soundOff.SetActive (false);
		}

		// Same rule as sound. A 1 also mutes the main camera's AudioSource, which is fetched again
		// every frame.
		if (PlayerPrefs.GetInt ("Music") == 1)
		{
			mainCamera.GetComponent<AudioSource> ().mute = true;
			music.SetActive(false);
			musicOff.SetActive(true);
		} 
		else 
		{
			mainCamera.GetComponent<AudioSource> ().mute = false;
			music.SetActive(true);
			musicOff.SetActive(false);
		}

		// isExit alone decides which of the two panels is shown. Exit sets it and ExitNo clears
		// it.
		if (isExit == false) 
		{
			MainMenuPanel.SetActive (true);
			ExitMenuPanel.SetActive (false);
		} 
		else if (isExit == true)
		{
			MainMenuPanel.SetActive (false);
			ExitMenuPanel.SetActive (true);
		}
	}

	public void Play()
	{
		Singleton<MenuManager>.Instance.LoadScene("LevelSelection");
	}

	public void Sound()
	{
		PlayerPrefs.SetInt ("Sound", 1);
	}

	public void SoundOff()
	{
		PlayerPrefs.SetInt ("Sound", 0);
	}

	public void Music()
	{
		PlayerPrefs.SetInt ("Music", 1);
	}

	public void MusicOff()
	{
		PlayerPrefs.SetInt ("Music", 0);
	}

	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dinosaur.hunter.safari.wild.animal.hunting.free.games");
	}

	public void Exit()
	{
		isExit = true;
	}

	public void ExitYes()
	{
		Application.Quit();
	}

	public void ExitNo()
	{
		isExit = false;
	}

	void BannerFunc()
	{
	}
}
