// Stand-in for the Android app that hosts the game: the activity that the scripts reach through
// AndroidJavaClass("com.unity3d.player.UnityPlayer").currentActivity.
using System;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static UnityPlayer currentActivity;

		readonly string roleId, askContent;
		public bool exited;

		public UnityPlayer(string roleId, string askContent)
		{
			this.roleId = roleId;
			this.askContent = askContent;
		}

		public string getStartParams() => roleId;

		/// <summary>Three rounds of word, filler letters and explanation, comma-separated.</summary>
		public string getAskContent() => askContent;

		public void onGameOver(string roleId, int score) => Console.WriteLine("app: onGameOver " + roleId + " " + score);

		public void onGameExit()
		{
			Console.WriteLine("app: onGameExit");
			exited = true;
		}
	}
}
