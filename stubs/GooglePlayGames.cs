// Stand-in for the Google Play Games plug-in: the platform that Social routes to, and the
// clients that PlayGamesClientFactory gives. The device's service is not here: AndroidClient
// stands in for it, signs in and keeps the best score of each leaderboard; DummyClient, the
// editor's, cannot sign in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	using BasicApi;

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		IPlayGamesClient client;

		public static PlayGamesPlatform Activate() {
			var p = new PlayGamesPlatform();
			Social.Active = p;
			return p;
		}

		public ILocalUser localUser => this;
		public bool authenticated => client != null && client.IsAuthenticated();

		public void Authenticate(Action<bool> callback) {
			if (client == null) client = PlayGamesClientFactory.GetPlatformPlayGamesClient();
			client.Authenticate(callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			if (authenticated) client.SubmitScore(board, score, callback);
			else callback(false);
		}

		public void ShowLeaderboardUI(string board) {
			if (authenticated) client.ShowLeaderboardUI(board);
		}
	}
}

namespace GooglePlayGames.BasicApi {
	public interface IPlayGamesClient {
		void Authenticate(Action<bool> callback);
		bool IsAuthenticated();
		void SubmitScore(string board, long score, Action<bool> callback);
		void ShowLeaderboardUI(string board);
	}

	public class DummyClient : IPlayGamesClient {
		public void Authenticate(Action<bool> callback) {
			callback(false);
		}

		public bool IsAuthenticated() => false;

		public void SubmitScore(string board, long score, Action<bool> callback) {
			callback(false);
		}

		public void ShowLeaderboardUI(string board) { }
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation { }

	public class TurnBasedMatch { }
}

namespace GooglePlayGames.Android {
	using BasicApi;

	public class AndroidClient : IPlayGamesClient {
		/// <summary>
		/// Best scores live only in memory and are lost when the host exits, unlike the real
		/// service's leaderboards, which are kept on its servers.
		/// </summary>
		public static Dictionary<string, long> best = new Dictionary<string, long>();
		bool signedin;

		/// <summary>
		/// Signs in at once and never fails here, unlike the real client, which needs an account
		/// and can report failure.
		/// </summary>
		public void Authenticate(Action<bool> callback) {
			signedin = true;
			Console.WriteLine("play games: signed in");
			callback(true);
		}

		public bool IsAuthenticated() => signedin;

		public void SubmitScore(string board, long score, Action<bool> callback) {
			if (!best.ContainsKey(board) || score > best[board]) best[board] = score;
			Console.WriteLine("play games: score " + score + " reported to " + board);
			callback(true);
		}

		public void ShowLeaderboardUI(string board) {
			best.TryGetValue(board, out var score);
			Console.WriteLine("play games: leaderboard " + board + ", best " + score);
		}
	}
}
