/*
 * Fits the camera viewport to a 9:16 portrait frame at startup, adding bars top and bottom on
 * taller screens and at the sides on wider ones.
 */
using UnityEngine;

public class cameraAspectRatio : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float targetRatio = 9f / 16f;


		float screenRatio = (float)Screen.width / (float)Screen.height;

		// Example: 1536x2048 gives 0.75 / 0.5625 = 1.33, so the width is 0.75 and x is 0.125.
		float scaleHeight = screenRatio / targetRatio;
		Camera camera = GetComponent<Camera>();
		if (scaleHeight < 1.0f)  {
			Rect rect = camera.rect;
			rect.width = 1.0f;
			rect.height = scaleHeight;
			rect.x = 0;
			rect.y = (1.0f - scaleHeight) / 2.0f;
			camera.rect = rect;
		} else {
			float scaleWidth = 1.0f / scaleHeight;
			Rect rect = camera.rect;
			rect.width = scaleWidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scaleWidth) / 2.0f;
			rect.y = 0;
			camera.rect = rect;
		}
	}
}
