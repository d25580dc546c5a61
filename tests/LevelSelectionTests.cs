/*
 * Draws LevelSelection through Scene and checks which levels are open, what a click on an open or
 * locked button does, and the Back button.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : FreshStart
{
	[Fact]
	public void LevelsUpToSavedProgressAreOpen ()
	{
		LevelSelection selection = Scene.LevelSelection ();
		Assert.Equal (new[] { 1 }, Scene.Levels (Scene.OnGUI (selection.OnGUI), selection.appearbtn, selection.appear1btn));
		PlayerPrefs.SetInt ("LEVEL", 3);
		// The same instance redrawn after LEVEL changes must follow the pref at draw time, not a
		// value read once in Start.
		Assert.Equal (new[] { 1, 2, 3 }, Scene.Levels (Scene.OnGUI (selection.OnGUI), selection.appearbtn, selection.appear1btn));
	}

	[Fact]
	public void ClickOnOpenLevelShowsLoadingAndLoadsItsScene ()
	{
		PlayerPrefs.SetInt ("LEVEL", 2);
		LevelSelection selection = Scene.LevelSelection ();
		Scene.Click (selection.OnGUI, d => d.style == selection.appearbtn, 1);
		// Capital "Level2", unlike the level map's "level2"; later draws must show "Loading...".
		Assert.Equal ("Level2", Application.levelAsked);
		Assert.Equal (2, PlayerPrefs.GetInt ("CURRENT_LEVEL"));
		Assert.Contains (Scene.OnGUI (selection.OnGUI), d => d.text == "Loading...");
	}

	[Fact]
	public void ClickOnLockedLevelDoesNothing_BackGoesToMainMenu ()
	{
		LevelSelection selection = Scene.LevelSelection ();
		Scene.Click (selection.OnGUI, d => d.style == selection.appear1btn);
		Assert.Null (Application.levelAsked);
		Assert.DoesNotContain (Scene.OnGUI (selection.OnGUI), d => d.text == "Loading...");
		Scene.Click (selection.OnGUI, d => d.style == selection.Bbtn);
		Assert.Equal ("MainMenu", Application.levelAsked);
	}
}
