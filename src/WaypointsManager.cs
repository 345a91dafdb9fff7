/*
 * Holds an array of enemy waypoint transforms; Start and Update are empty.
 */
using UnityEngine;


public class WaypointsManager : MonoBehaviour
{
	public Transform[] EnemyWaypoints;

	void Start() {
		
	}


	void Update() {
		
	}
}
