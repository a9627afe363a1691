using UnityEngine;

/// <summary>
/// Reloads the currently loaded level when it receives the Reload message.
/// </summary>
[AddComponentMenu("2D Toolkit/Demo/tk2dDemoReloadController")]
public class tk2dDemoReloadController : MonoBehaviour
{
	// Reload the current scene
	void Reload() {
		// Loading by index restarts the scene from scratch, so every object in it is recreated.
		Application.LoadLevel(Application.loadedLevel);
	}
}
