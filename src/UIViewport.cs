using UnityEngine;

/// <summary>
/// Attach this same script to both the camera and the target used by UIViewportAttacher.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera used to draw the contents of this scroll view.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Target transform whose position will determine the viewport's top left corner.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Target transform whose position will determine the viewport's bottom-right corner.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Value to use for orthographic size when the viewport is "full".
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		// Falls back to the main camera when none is assigned.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Normalized viewport rect from 0 to 1, with y measured from the bottom. On an
			// 800-wide screen, tl.x 200 gives x 0.25.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// Size follows rect height, so height 0.5 with fullSize 1 gives 0.5.
			float aspect = fullSize * rect.height;

			// Assigns only on change, instead of every frame.
			if (rect != mCam.rect)
				mCam.rect = rect;

			if (mCam.orthographicSize != aspect)
				mCam.orthographicSize = aspect;
		}
	}
}
