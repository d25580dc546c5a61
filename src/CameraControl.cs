/*
 * Orbits the camera around a target while a finger drags across the middle of the screen. Update
 * reads touches and raises CamButtonDown only when Rotater reports an idle state and no wheel,
 * forward or brake input is held. LateUpdate then turns Mouse X/Y axis input into yaw and clamped
 * pitch, and places the transform at distance behind the target. Because LateUpdate runs after
 * Update each frame, the flag set from touches is already current when the camera moves.
 */
using UnityEngine;

[System.Serializable]
public class CameraControl : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;
	public Transform myTransform;
	public float xSpeed = 150.0f;
	public float ySpeed = 120.0f;
	private int yMinLimit = 2;
	private int yMaxLimit = 80;
	private float x;
	private float y;
	
	private bool CamButtonDown;
	
	public Quaternion rotation;
	public Vector3 position;
	public int currentRotationAngle;
	public int currentHeight;
	public Quaternion currentRotation;
	public int wantedHeight;
	public int wantedRotationAngle;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public bool steering;
	public Rotater player;
	
	public virtual void Awake ()
	{
		myTransform = transform;
	}

	public virtual void Start ()
	{
		if (target == null) {
			return;
		}
		player = (Rotater)GetComponent (typeof(Rotater));
		
	}
	
	public virtual void Update ()
	{
		Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++) {
			if (touches[i].phase == TouchPhase.Moved && Rotater.state == CamState.Idle && !Rotater.wheelBeingHeld && !Rotater.ForwardButtonPressed && !Rotater.BrakeButtonPressed) {
				// The drag zone is in top-down GUI coordinates, from 26.5% to 76.5% of width and
				// from 1% to 91% of height. Touch y is flipped because touch positions start at
				// the bottom-left. On a 1000x600 screen a touch at (500, 100) becomes (500, 500),
				// which is inside the zone.
				Rect area = new Rect (Screen.width * 0.265f, Screen.height * 0.01f, Screen.width * 0.5f, Screen.height * 0.9f);
				Vector2 point = new Vector2 (touches[i].position.x, Screen.height - touches[i].position.y);
				if (area.Contains (point))
					CamButtonDown = true;
				else
					CamButtonDown = false;
			}
			if (touches[i].phase == TouchPhase.Ended)
				CamButtonDown = false;
		}
	}
	
	public virtual void LateUpdate ()
	{
		if (target != null && CamButtonDown) {
			x += Input.GetAxis ("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;
			y = ClampAngle (y, yMinLimit, yMaxLimit);
			rotation = Quaternion.Euler (y, x, 0);
			position = (rotation * new Vector3 (0.0f, 0.0f, -distance)) + target.position;
			myTransform.rotation = rotation;
			myTransform.position = position;
		}
	}

	public virtual void CameraSetup ()
	{
		myTransform.position = transform.position;	
		myTransform.rotation = Quaternion.identity;
		myTransform.rotation = transform.rotation;
		myTransform.Rotate (new Vector3 (15, 180, 0));
		myTransform.position = myTransform.position + transform.forward * 12.5f + transform.up * 4;
	}

	/// <summary>
	/// Wraps once by 360 and then clamps, so -400 becomes -40 and clamps to min, while 370 becomes
	/// 10.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max)
	{
		
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
	public virtual void Main ()
	{
	}
}
