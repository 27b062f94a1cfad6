// Stand-in for the Google Play Games plugin's PlayGamesPlatform: a social platform that Activate() makes Social.Active, on which nobody is signed in.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private static PlayGamesPlatform instance;

		// Nobody can sign in to Play Games here, so the platform behaves as the signed-out default.
		private readonly ISocialPlatform signedOut = new SignedOutPlatform();

		private PlayGamesPlatform()
		{
		}

		/// <summary>Makes the Play Games platform the active one (Social.Active) and returns it.</summary>
		public static PlayGamesPlatform Activate()
		{
			if (instance == null)
				instance = new PlayGamesPlatform();
			Social.Active = instance;
			return instance;
		}

		/// <summary>Nobody is signed in, so there is nothing to sign out.</summary>
		public void SignOut()
		{
		}

		ILocalUser ISocialPlatform.localUser
		{
			get { return signedOut.localUser; }
		}

		void ISocialPlatform.LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			signedOut.LoadUsers(userIDs, callback);
		}

		void ISocialPlatform.ReportScore(long score, string board, Action<bool> callback)
		{
			signedOut.ReportScore(score, board, callback);
		}

		void ISocialPlatform.ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			signedOut.ReportProgress(achievementID, progress, callback);
		}

		void ISocialPlatform.ShowAchievementsUI()
		{
			signedOut.ShowAchievementsUI();
		}

		void ISocialPlatform.ShowLeaderboardUI()
		{
			signedOut.ShowLeaderboardUI();
		}
	}
}
