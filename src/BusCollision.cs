using UnityEngine;

/// <summary>
/// On each bus. A crash into an obstacle fails the level; a revive puts the bus back where it
/// started.
/// </summary>
public class BusCollision : MonoBehaviour
{
	public HUDMenuController hudmenuController;
	private Vector3 startPosition;

	void Awake()
	{
		startPosition = transform.position;
		if (!hudmenuController)
		{
			hudmenuController = FindObjectOfType<HUDMenuController>();
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Obstacle")
		{
			hudmenuController.OnLevelFailed();
		}
	}

	public void spwanafterwatchADD()
	{
		transform.position = startPosition;
	}
}
