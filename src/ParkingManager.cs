using UnityEngine;

/// <summary>
/// A passenger stop's bay. ParkingEndTrigger sets t0 to t3, and the bus is parked while all four
/// corners hold it.
/// </summary>
public class ParkingManager : MonoBehaviour
{
	public bool t0, t1, t2, t3;

	public bool isBusParked
	{
		get { return t0 && t1 && t2 && t3; }
	}
}
