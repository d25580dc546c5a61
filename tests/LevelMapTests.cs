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
}
