/*
 * Draws the level map through Scene.LevelMap and checks, against the LEVEL and SCORE prefs, which
 * levels are open or locked, what a click saves and loads, the stars, the ways back to the main
 * menu, the music and the layout on a taller screen. Scene.Levels numbers the buttons by their
 * order of drawing.
 */
using UnityEngine;
using Xunit;

public class LevelMapTests : FreshStart
{
	[Fact]
	public void FreshStartOpensLevelOneAndLocksLevelTwo ()
	{
		LevelsMenuScript map = Scene.LevelMap ();
		var drawn = Scene.OnGUI (map.OnGUI);
		// With nothing saved, the map is expected to store LEVEL 1 itself.
		Assert.Equal (1, PlayerPrefs.GetInt ("LEVEL"));
		Assert.Equal (new[] { 1 }, Scene.Levels (drawn, map.levelTexture, map.levelLockedTexture));
		Assert.Contains (2, Scene.Levels (drawn, map.levelLockedTexture, map.levelTexture));
	}

	[Fact]
	public void SavedProgressOpensLevelsUpToIt ()
	{
		PlayerPrefs.SetInt ("LEVEL", 3);
		LevelsMenuScript map = Scene.LevelMap ();
		Assert.Equal (new[] { 1, 2, 3 }, Scene.Levels (Scene.OnGUI (map.OnGUI), map.levelTexture, map.levelLockedTexture));
	}

	[Fact]
	public void ClickOnOpenLevelSavesItAndLoadsItsScene_OnLockedLevelDoesNothing ()
	{
		PlayerPrefs.SetInt ("LEVEL", 2);
		LevelsMenuScript map = Scene.LevelMap ();
		// The first locked button is level 3; the second open one is level 2, asked for as
		// lowercase "level2".
		Scene.Click (map.OnGUI, d => d.style == map.levelLockedTexture);
		Assert.Null (Application.levelAsked);
		Scene.Click (map.OnGUI, d => d.style == map.levelTexture, 1);
		Assert.Equal (2, PlayerPrefs.GetInt ("CURRENT_LEVEL"));
		Assert.Equal ("level2", Application.levelAsked);
	}

	[Fact]
	public void OpenLevelsShowTheStarsOfTheirScoreBand ()
	{
		PlayerPrefs.SetInt ("LEVEL", 7);
		// Pins each band edge: 40 three stars, 39 and 25 two, 24 and 10 one, 9 none; level 7 is
		// open with no saved score and is expected to show none.
		int[] scores = { 40, 39, 25, 24, 10, 9 };
		for (int i = 0; i < scores.Length; i++)
			PlayerPrefs.SetInt ("SCORE_LEVEL" + (i + 1), scores[i]);
		LevelsMenuScript map = Scene.LevelMap ();
		Assert.Equal (new[] { "Stars3", "Stars2", "Stars2", "Stars1", "Stars1", "Stars0", "Stars0" }, Scene.Stars (Scene.OnGUI (map.OnGUI)));
	}

	[Fact]
	public void EscapeAndBackButtonGoToMainMenu ()
	{
		LevelsMenuScript map = Scene.LevelMap ();
		// LevelMap's Load clears keysDown, so Escape is added after it and the second map starts
		// without it.
		Input.keysDown.Add (KeyCode.Escape);
		map.Update ();
		Assert.Equal ("MainMenu", Application.levelAsked);
		map = Scene.LevelMap ();
		Scene.Click (map.OnGUI, d => d.style == map.backButtonStyle);
		Assert.Equal ("MainMenu", Application.levelAsked);
	}

	[Fact]
	public void MusicPlaysOnlyWhenItIsOn ()
	{
		// MUSIC is unset after FreshStart's DeleteAll; only with 1 is bgMusic expected to play.
		Assert.False (Scene.LevelMap ().GetComponent<AudioSource> ().isPlaying);
		PlayerPrefs.SetInt ("MUSIC", 1);
		LevelsMenuScript map = Scene.LevelMap ();
		AudioSource music = map.GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Assert.Same (map.bgMusic, music.clip);
	}

	[Fact]
	public void LayoutKeepsItsProportionsOnA1080TallScreen ()
	{
		Screen.height = 1080;
		LevelsMenuScript map = Scene.LevelMap ();
		Rect level1 = Scene.OnGUI (map.OnGUI).Find (d => d.style == map.levelTexture).rect;
		// Exact pixels, so any change in how the map scales with Screen.height shows here.
		Assert.Equal (180, level1.y);
		Assert.Equal (181, level1.height);
	}
}
