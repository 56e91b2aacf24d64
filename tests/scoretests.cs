using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class scoretests {
	static GUIText best(int last, int highest) {
		PlayerPrefs.SetInt("lastscore", last);
		PlayerPrefs.SetInt("highestscore", highest);
		var g = new GameObject("highestscore");
		var text = g.AddComponent<GUIText>();
		g.AddComponent<highestscore>();
		Engine.step();
		return text;
	}

	[Fact]
	public void a_higher_last_score_becomes_the_best_and_is_saved() {
		Assert.Equal("12", best(12, 7).text);
		Assert.Equal(12, PlayerPrefs.GetInt("highestscore"));
		Assert.Contains("highestscore=12", File.ReadAllText("playerprefs.txt"));
		Assert.Equal("12", best(5, 12).text);
	}
}
