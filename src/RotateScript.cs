using UnityEngine;

public class RotateScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns one degree per frame about the local up axis, so the speed follows frame rate, for
        // example 60 degrees per second at 60 fps.
        transform.Rotate(Vector3.up);
    }
}
