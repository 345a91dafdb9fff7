using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : Singleton<MenuManager>
{
	public void LoadScene(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}

	public void LoadScene(int sceneIndex)
	{
		SceneManager.LoadScene(sceneIndex);
	}

	/// <summary>
	/// Chooses environment 1 to 3, and so the gameplay scene, only once it is unlocked.
	/// </summary>
	public void SelectEnvironment(int envID)
	{
		if (DataCentre.UnlockEnvironment[envID - 1])
		{
			DataCentre.EnvID = envID;
		}
	}
}
