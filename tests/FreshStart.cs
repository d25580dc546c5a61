using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts on a 1200x720 screen with nothing saved and time running.
public abstract class FreshStart
{
	protected FreshStart ()
	{
		Screen.width = 1200;
		Screen.height = 720;
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
	}
}
