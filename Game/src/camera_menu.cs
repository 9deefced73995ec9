using UnityEngine;

/// <summary>
/// Letterboxes the menu camera to 32:18 and slides the background layers along with the camera at
/// reduced rates for parallax.
/// </summary>
public class camera_menu : MonoBehaviour {
	public Transform sky;
	public Transform paris1;
	public Transform paris2;
	public Transform paris3;

	private Vector3 sky_position;
	private Vector3 paris1_position;
	private Vector3 paris2_position;
	private Vector3 paris3_position;

	public float paris1_speed = 2.0f;
	public float paris2_speed = 3.0f;
	public float paris3_speed = 4.0f;

	void Awake () {
		// 32:18 is 16:9, about 1.778; a 1920x1080 window gives scaleheight 1.0 and a full
		// viewport.
		float targetaspect = 32.0f / 18.0f;
		// determine the game window's current aspect ratio
		float windowaspect = (float)Screen.width / (float)Screen.height;
		// current viewport height should be scaled by this amount
		float scaleheight = windowaspect / targetaspect;
		// obtain camera component so we can modify its viewport
		Camera camera = GetComponent<Camera>();
		// if the window is wider than the target, narrow the viewport and center it
		if (scaleheight >= 1.0f)
		{
			// A 2560x1080 window gives scaleheight 1.333, so width 0.75 centered at x 0.125;
			// narrower windows keep the full viewport.
			float scalewidth = 1.0f / scaleheight;
			Rect rect = camera.rect;
			
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			
			camera.rect = rect;
		}

		// Only x changes each frame, so y and z are captured once here.
		sky_position = sky.position;
		paris1_position = paris1.position;
		paris2_position = paris2.position;
		paris3_position = paris3.position;
	}
	
	void Update () {
		sky_position.x = this.transform.position.x;
		sky.position = sky_position;

		paris1_position.x = this.transform.position.x;
		// A layer at speed s moves by x*(1-1/s); at x 12 and speed 2 it sits at 6. A speed of zero
		// gives an infinite position.
		paris1_position.x  -= (this.transform.position.x / paris1_speed);
		paris1.position = paris1_position;

		paris2_position.x = this.transform.position.x;
		paris2_position.x  -= (this.transform.position.x / paris2_speed);
		paris2.position = paris2_position;

		paris3_position.x = this.transform.position.x;
		paris3_position.x  -= (this.transform.position.x / paris3_speed);
		paris3.position = paris3_position;
	}
}
