using UnityEngine;

public class CubeRotator : MonoBehaviour {

	private Transform cube;
	public float speed = 15f; // Rotation speed
	private bool shouldRotate = true; // Bool to determine if we should rotate or not
	
	// Use this for initialization
	void Start () {
		cube = GetComponent<Transform> ();
	}
	
	// Update is called once per frame
	void Update () {

		// Rotate
		if (shouldRotate) {

			// Turns about the object's local forward axis by speed degrees per second, independent
			// of frame rate. At 50 frames per second that is 0.3 degrees per frame.
			cube.Rotate(Vector3.forward, Time.deltaTime * speed);

		}

	}

	// Call this method when we click the button
	public void togglePauseRotation() {

		Debug.Log ("toggle pause");

		// Each click flips the state, so one button both pauses and resumes.
		shouldRotate = !shouldRotate; // Toggle the bool

	}

}
