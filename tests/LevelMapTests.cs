using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class LevelMapTests
{
	public LevelMapTests ()
	{
		Screen.width = 1200;
		Screen.height = 720;
		PlayerPrefs.DeleteAll ();
	}

	[Fact]
	public void FreshStartOpensLevelOneAndLocksLevelTwo ()
	{
		LevelsMenuScript map = Scene.LevelMap ();
		var drawn = Scene.OnGUI (map.OnGUI);
		Assert.Equal (new[] { 1 }, Scene.Levels (drawn, map.levelTexture, map.levelLockedTexture));
		Assert.Contains (2, Scene.Levels (drawn, map.levelLockedTexture, map.levelTexture));
	}

	[Fact]
	public void LayoutKeepsItsProportionsOnA1080TallScreen ()
	{
		Screen.height = 1080;
		LevelsMenuScript map = Scene.LevelMap ();
		Rect level1 = Scene.OnGUI (map.OnGUI).Find (d => d.style == map.levelTexture).rect;
		Assert.Equal (180, level1.y);
		Assert.Equal (181, level1.height);
	}
}
