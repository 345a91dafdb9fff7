using UnityEngine;

/// <summary>
/// Base of every menu. A menu switched to remembers the one it came from, so SwitchPreviousMenu
/// goes back to it.
/// </summary>
public class IMenuController : MonoBehaviour
{
	[HideInInspector]
	public IMenuController previousMenu;

	public virtual void Update()
	{
	}

	public virtual void OnLevelFailed()
	{
	}

	public void SwitchNextMenu(IMenuController next)
	{
		gameObject.SetActive(false);
		next.previousMenu = this;
		next.gameObject.SetActive(true);
	}

	public void SwitchPreviousMenu()
	{
		gameObject.SetActive(false);
		previousMenu.gameObject.SetActive(true);
	}
}
