/*
 * Drives CameraControl through Scene.Drag on FreshStart's 1200x720 screen, with the target at (1,
 * 2, 3) and a distance of 10, and checks where the camera stands and faces. xUnit builds a new
 * instance per test, so the constructor gives each test its own camera and resets the Rotater
 * flags, which are static and which one test sets.
 */
using UnityEngine;
using Xunit;

public class CameraTests : FreshStart
{
	CameraControl camera;

	public CameraTests ()
	{
		Rotater.wheelBeingHeld = Rotater.ForwardButtonPressed = Rotater.BrakeButtonPressed = false;
		camera = Scene.Camera (new Vector3 (1, 2, 3), 10);
	}

	/// <summary>
	/// A precision of 2 compares the floats rounded to two decimal places.
	/// </summary>
	static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.Equal (expected.x, actual.x, 2);
		Assert.Equal (expected.y, actual.y, 2);
		Assert.Equal (expected.z, actual.z, 2);
	}

	// Mouse X 30 turns the yaw by 90; Mouse Y -25 pitches by 60.
	void Drag (TouchPhase phase, float x, float y)
	{
		Scene.Drag (camera, phase, x, y, 30, -25);
	}

	[Fact]
	public void DragInTheCentreAreaOrbitsTheTarget ()
	{
		Drag (TouchPhase.Moved, 600, 360);
		// Euler(60, 90, 0) turns (0, 0, 1) into (0.5, -0.866, 0); the target minus ten times that
		// is (1 - 5, 2 + 8.66, 3) = (-4, 10.66, 3).
		Near (new Vector3 (-4, 10.66f, 3), camera.transform.position);
		Near (Quaternion.Euler (60, 90, 0) * new Vector3 (0, 0, 1), camera.transform.forward);
	}

	[Fact]
	public void DragOutsideTheAreaOrWithAControlHeldDoesNotOrbit_EndedTouchStops ()
	{
		// These three drags are expected not to orbit, so the camera still stands at the origin
		// where its new GameObject began; the drag at y 700 must orbit, and the Ended touch after
		// it must not move it.
		Drag (TouchPhase.Moved, 200, 360);
		Drag (TouchPhase.Moved, 600, 30);
		Rotater.BrakeButtonPressed = true;
		Drag (TouchPhase.Moved, 600, 360);
		Near (new Vector3 (), camera.transform.position);
		Rotater.BrakeButtonPressed = false;
		Drag (TouchPhase.Moved, 600, 700);
		Vector3 orbited = camera.transform.position;
		Drag (TouchPhase.Ended, 600, 700);
		Near (orbited, camera.transform.position);
		Assert.NotEqual (0, orbited.x);
	}

	[Fact]
	public void PitchIsClampedFrom2To80AfterOneTurnIsRemoved ()
	{
		// -370 + 360 = -10 clamps up to 2, and 400 - 360 = 40 passes through.
		Assert.Equal (2, CameraControl.ClampAngle (-370, 2, 80));
		Assert.Equal (40, CameraControl.ClampAngle (400, 2, 80));
		Assert.Equal (80, CameraControl.ClampAngle (100, 2, 80));
		// Two drags give yaw 180 and pitch 120, clamped to 80: forward (0, -0.985, -0.174), so the
		// position is (1, 2 + 9.848, 3 + 1.736).
		Drag (TouchPhase.Moved, 600, 360);
		Drag (TouchPhase.Moved, 600, 360);
		Near (new Vector3 (1, 11.848f, 4.736f), camera.transform.position);
	}

	[Fact]
	public void SetupTurnsTheCameraRoundAndLiftsIt ()
	{
		camera.CameraSetup ();
		Near (new Vector3 (0, 0.628f, -13.109f), camera.transform.position);
		// That is (0, -sin 15°, -cos 15°): 15 degrees down while facing -z.
		Near (new Vector3 (0, -0.259f, -0.966f), camera.transform.forward);
	}
}
