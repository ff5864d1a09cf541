using UnityEngine;

/// <summary>
/// Receives fadeOut and zoomIn. fadeOut darkens the screen with a full-screen box whose alpha rises
/// to 1 over fadeTime seconds; zoomIn narrows the camera's field of view by zoomStep, down to
/// minFieldOfView.
/// </summary>
[System.Serializable]
public class ScreenFader : MonoBehaviour
{
	public float fadeTime = 2.0f;
	public float zoomStep = 0.5f;
	public float minFieldOfView = 20.0f;
	private bool fading = false;
	private float alpha = 0.0f;

	public virtual void Update()
	{
		if (fading)
			alpha = Mathf.Clamp01(alpha + Time.deltaTime / fadeTime);
	}

	public virtual void OnGUI()
	{
		if (alpha > 0)
		{
			GUI.color = new Color(0, 0, 0, alpha);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
		}
	}

	public virtual void fadeOut()
	{
		fading = true;
	}

	public virtual void zoomIn()
	{
		Camera cam = GetComponent<Camera>();
		cam.fieldOfView = Mathf.Max(cam.fieldOfView - zoomStep, minFieldOfView);
	}
}
