// Stand-in for the Chartboost interstitial calls: no ad service is here, so it prints the
// interstitial it shows; closing it quits the game.
using System;
using UnityEngine;

public static class CBShowAd {
	static bool open;

	public static void myShowAd() {
		open = true;
		Console.WriteLine("interstitial: shown");
	}

	public static void myexitShowAd() {
		if (open) Console.WriteLine("interstitial: closed");
		open = false;
		Application.Quit();
	}
}
