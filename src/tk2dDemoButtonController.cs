using UnityEngine;

/// <summary>
/// This is the tk2d demo button controller.
/// When a button message is received it rotates whatever
/// it's attached to around the up axis.
/// </summary>
[AddComponentMenu("2D Toolkit/Demo/tk2dDemoButtonController")]
public class tk2dDemoButtonController : MonoBehaviour
{
	private float spinSpeed = 0;
	
	void Update() {
		// RotateAround takes radians, so a speed of 4 turns about 4 radians per second; at zero
		// speed the object stays still.
		transform.RotateAround(Vector3.up, spinSpeed * Time.deltaTime);
	}

	// Start spinning in left direction

	void SpinLeft() {
		spinSpeed = 4.0f;
	}
	
	// Start spinning on right direction
	void SpinRight() {
		// A negative speed reverses the rotation direction about the up axis.
		spinSpeed = -4.0f;
	}
	
	// Stop spinning
	void StopSpinning() {
		spinSpeed = 0;
	}
}
