/// <summary>
/// The in-game HUD. It opens the pause menu, the level complete menu and, when the level fails,
/// the revive panel.
/// </summary>
public class HUDMenuController : IMenuController
{
	public IMenuController pauseMenu;
	public IMenuController levelCompleteMenu;
	public IMenuController revivePanel;

	public void Pause()
	{
		SwitchNextMenu(pauseMenu);
	}

	public void OnLevelComplete()
	{
		SwitchNextMenu(levelCompleteMenu);
	}

	public override void OnLevelFailed()
	{
		SwitchNextMenu(revivePanel);
	}
}
