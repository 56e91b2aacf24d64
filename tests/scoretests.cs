/*
 * Checks that scoremenu shows the last and best scores and raises the saved best only when the
 * last score is higher. shown deletes playerprefs.txt first, so the file existing afterwards means
 * the prefs were saved. The assembly attribute turns off parallel tests, since all tests share the
 * same static state.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class scoretests {
	static string shown(int last, int best) {
		File.Delete("playerprefs.txt");
		PlayerPrefs.SetInt("lastscore", last);
		PlayerPrefs.SetInt("highestscore", best);
		play.load("scoremenu");
		Assert.Equal(last.ToString(), GameObject.Find("lastscore").GetComponent<GUIText>().text);
		return GameObject.Find("highestscore").GetComponent<GUIText>().text;
	}

	[Fact]
	public void a_higher_last_score_becomes_the_best_and_is_saved() {
		Assert.Equal("12", shown(12, 7));
		Assert.Equal(12, PlayerPrefs.GetInt("highestscore"));
		Assert.Contains("highestscore=12", File.ReadAllText("playerprefs.txt"));
	}

	[Fact]
	public void a_lower_or_equal_last_score_keeps_the_best_unsaved() {
		Assert.Equal("12", shown(5, 12));
		// An equal score does not count as higher, so nothing is written.
		Assert.Equal("12", shown(12, 12));
		Assert.False(File.Exists("playerprefs.txt"));
	}
}
