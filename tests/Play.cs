using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes as the player would reach them.</summary>
static class Play {

	/// <summary>A returning player (the splash seen) who chose robot wp, one frame into scene index.</summary>
	public static void Scene (int index, int wp) {
		Host.Reset();
		Scenes.Register();
		PlayerPrefs.SetInt("ft", 1);
		PlayerPrefs.SetInt("wp", wp);
		Host.Load(index);
		Host.Frame();
	}

	public static guiHud Hud { get { return GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>(); } }
	public static GameObject Player { get { return GameObject.Find("Player"); } }
}
