using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's state is static, so each test starts from a fresh one and drives the host.
/// </summary>
public abstract class Fresh
{
	protected Fresh()
	{
		PlayerPrefs.SetString("username", "");
		General.soundbool = true;
		General.circuitbool = General.sprintbool = General.checkpointsbool = General.t1 = General.t2 = General.t3 = false;
		ingamemenu.back = helperclass.timestart = false;
		checkpoints.checkpointtime = 0;
		Time.timeScale = 1;
		AdsManager.banner = false;
		AdsManager.interstitials = Advertisement.shown = 0;
		Application.openedURL = null;
		Application.quitting = false;
		UIItemSlot.heldItem = null;
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	protected static float Alpha(GameObject panel) { return panel.GetComponent<UIPanel>().alpha; }
}
