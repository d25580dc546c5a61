using UnityEngine;

public enum CamState { Idle }

/// <summary>
/// The bus's component as the other scripts read it. The driving itself is not part of these
/// scripts; a scene sets startTime and timeDuration, which Level_Changer turns into the score.
/// </summary>
[System.Serializable]
public class Rotater : MonoBehaviour
{
	public static CamState state;
	public static bool wheelBeingHeld;
	public static bool ForwardButtonPressed;
	public static bool BrakeButtonPressed;
	public static bool showGUI;
	public float startTime;
	public float timeDuration;
}
