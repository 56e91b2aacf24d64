// Stand-in for the AdMob banner plug-in: no ad service is here, so it keeps the one banner of
// the whole app and prints a line when the banner shows or hides.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour {
	public static bool shown;

	public void Show() {
		change(true);
	}

	public void Hide() {
		change(false);
	}

	static void change(bool show) {
		if (shown != show) Console.WriteLine(show ? "banner: shown" : "banner: hidden");
		shown = show;
	}
}

public class AdMobPluginDebugRects { }
