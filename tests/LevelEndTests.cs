/*
 * Drives Level_Changer through Scene.Bus with the park sign at (20, 0, 10), and checks when the
 * level counts as done, what is saved, which stars are drawn and what each end button asks to
 * load. Scores follow Scene.Bus's (timeDuration - startTime) * 10 + 10.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests : FreshStart
{
	static readonly Vector3 Sign = new Vector3 (20, 0, 10);

	// The bus parked on the sign at build index 4; a score of 25.
	static Level_Changer Parked ()
	{
		Level_Changer bus = Scene.Bus (4, new Vector3 (20.4f, 3, 9.6f), Sign, 0, 1.5f);
		bus.Update ();
		return bus;
	}

	[Fact]
	public void OnlyTheBoxRoundTheSignInXAndZEndsTheLevel ()
	{
		Level_Changer bus = Scene.Bus (4, new Vector3 (20.5f, 0, 10), Sign, 0, 1.5f);
		// +0.4 in x with -0.4 in z counts even at y 3, while +0.5 or -0.6 in x and ±0.6 in z do
		// not, so height is ignored.
		foreach (Vector3 outside in new[] { new Vector3 (20.5f, 0, 10), new Vector3 (19.4f, 0, 10), new Vector3 (20, 0, 10.6f), new Vector3 (20, 0, 9.4f) }) {
			bus.transform.position = outside;
			bus.Update ();
			Assert.False (Level_Changer.collisionD);
		}
		bus.transform.position = new Vector3 (20.4f, 3, 9.6f);
		bus.Update ();
		Assert.True (Level_Changer.collisionD);
	}

	[Fact]
	public void EndStopsTimeSavesProgressAndScoreOnceAndShowsTheStars ()
	{
		// Progress at level 3 in build index 4: LEVEL is expected to become 4, but the score goes
		// under the CURRENT_LEVEL key, SCORE_LEVEL3.
		PlayerPrefs.SetInt ("CURRENT_LEVEL", 3);
		PlayerPrefs.SetInt ("LEVEL", 3);
		Level_Changer bus = Parked ();
		Assert.Equal (new[] { "Stars2" }, Scene.Stars (Scene.OnGUI (bus.OnGUI)));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (4, PlayerPrefs.GetInt ("LEVEL"));
		Assert.Equal (25, PlayerPrefs.GetInt ("SCORE_LEVEL3"));
		// A duration of 5 would score 60; keeping 25 shows the score is expected to be written
		// once.
		bus.player.timeDuration = 5;
		Scene.OnGUI (bus.OnGUI);
		Assert.Equal (25, PlayerPrefs.GetInt ("SCORE_LEVEL3"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsProgress ()
	{
		PlayerPrefs.SetInt ("CURRENT_LEVEL", 2);
		PlayerPrefs.SetInt ("LEVEL", 5);
		Scene.OnGUI (Parked ().OnGUI);
		// LEVEL must stay at the higher 5 rather than drop to the build index 4.
		Assert.Equal (5, PlayerPrefs.GetInt ("LEVEL"));
	}

	/// <summary>
	/// Scores 3 → 40 (Stars3), 1.4 → 24 (Stars1), -0.5 → 5 (Stars0); 40 and 24 are band edges.
	/// </summary>
	[Theory]
	[InlineData (3, "Stars3")]
	[InlineData (1.4f, "Stars1")]
	[InlineData (-0.5f, "Stars0")]
	public void StarsFollowTheScoreBand (float timeDuration, string stars)
	{
		Level_Changer bus = Parked ();
		bus.player.timeDuration = timeDuration;
		Assert.Equal (new[] { stars }, Scene.Stars (Scene.OnGUI (bus.OnGUI)));
	}

	[Fact]
	public void MenuAndRestartLeaveWithTimeRunning ()
	{
		Level_Changer bus = Parked ();
		// Menu asks by name, Restart by the bus's build index 4, and both must leave timeScale
		// back at 1 after the end screen set it to 0.
		Scene.Click (bus.OnGUI, d => d.style == bus.btnMenu);
		Assert.Equal ("MainMenu", Application.levelAsked);
		Assert.Equal (1, Time.timeScale);
		bus = Parked ();
		Scene.Click (bus.OnGUI, d => d.style == bus.btnRestart);
		Assert.Equal (4, Application.levelAsked);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void NextLoadsTheNextLevel_AfterBuildIndex21TheMenu ()
	{
		PlayerPrefs.SetInt ("CURRENT_LEVEL", 4);
		Level_Changer bus = Parked ();
		Scene.Click (bus.OnGUI, d => d.style == bus.btnNext);
		// A boxed int equals 5 here but the string "5" would not, so Next must ask by build index.
		Assert.Equal (5, Application.levelAsked);
		Assert.Equal (5, PlayerPrefs.GetInt ("CURRENT_LEVEL"));
		// Build index 21 is expected to be the last: Next then asks for "MainMenu" and leaves
		// CURRENT_LEVEL at 5.
		bus = Scene.Bus (21, Sign, Sign, 0, 1.5f);
		bus.Update ();
		Scene.Click (bus.OnGUI, d => d.style == bus.btnNext);
		Assert.Equal ("MainMenu", Application.levelAsked);
		Assert.Equal (5, PlayerPrefs.GetInt ("CURRENT_LEVEL"));
	}
}
