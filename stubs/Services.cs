// Stand-ins of outside services that are not rebuilt: the game-services sign-in (leaderboard and
// achievements), the loading-screen asset, and the Boo / UnityScript runtime helpers.
using System;
using System.Collections;
using UnityEngine;

/// <summary>Signed in; logs each score and achievement it gets.</summary>
public static class PlayGameServices
{
	public static bool isSignedIn() { return true; }
	public static void submitScore(string leaderboardId, long score) { Debug.Log("submitScore " + leaderboardId + " " + score); }
	public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Debug.Log("unlockAchievement " + achievementId); }
}

namespace WelnoliaLoadingScreen
{
	public class LoadingScreen
	{
		public static LoadingScreen Instance = new LoadingScreen();
		public void LoadFake(string level) { Debug.Log("LoadingScreen.LoadFake " + level); }
	}
}

namespace Boo.Lang
{
	public interface ICallable
	{
		object Call(object[] args);
	}

	namespace Runtime
	{
		public static class RuntimeServices
		{
			public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// <summary>An enumerator with no items, fresh each time.</summary>
		public static IEnumerator EmptyEnumerator { get { return new object[0].GetEnumerator(); } }
	}
}
