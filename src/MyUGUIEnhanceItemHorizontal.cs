using UnityEngine;

/// <summary>
/// A level button. A level unlocked in the chosen environment is selected and the vehicle
/// selection opens; a locked one does nothing.
/// </summary>
public class MyUGUIEnhanceItemHorizontal : MonoBehaviour
{
	public int buttonId;
	public IMenuController levelMenu;
	public IMenuController vehicleSelection;

	public void OnClick()
	{
		bool[] unlocked = DataCentre.UnlockCrowBird_Environment01;
		if (DataCentre.EnvID == 2)
		{
			unlocked = DataCentre.UnlockCrowBird_Environment02;
		}
		else if (DataCentre.EnvID == 3)
		{
			unlocked = DataCentre.UnlockCrowBird_Environment03;
		}
		if (unlocked[buttonId])
		{
			DataCentre.CurrentLevel = buttonId;
			PlayerPrefs.SetInt("SelectedLevel" + DataCentre.EnvID, buttonId);
			levelMenu.SwitchNextMenu(vehicleSelection);
		}
	}
}
