// Stand-in for Unity's UnityEngine.SocialPlatforms interfaces (the members the game calls), plus the default platform, on which nobody is signed in.
using System;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>A player known to a social platform.</summary>
	public interface IUserProfile
	{
		string id { get; }
		string userName { get; }
	}

	/// <summary>The player on this device.</summary>
	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	/// <summary>A social platform (Game Center, Google Play Games, ...).</summary>
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	/// <summary>A local user who is not signed in and cannot sign in: Authenticate calls back false.</summary>
	internal sealed class SignedOutLocalUser : ILocalUser
	{
		public string id
		{
			get { return string.Empty; }
		}

		public string userName
		{
			get { return string.Empty; }
		}

		public bool authenticated
		{
			get { return false; }
		}

		public void Authenticate(Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}
	}

	/// <summary>
	/// The platform Social uses until another is made active. Nobody is signed in: user look-ups
	/// find nobody, reports fail and the platform screens do not open.
	/// </summary>
	internal sealed class SignedOutPlatform : ISocialPlatform
	{
		private readonly ILocalUser user = new SignedOutLocalUser();

		public ILocalUser localUser
		{
			get { return user; }
		}

		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			if (callback != null)
				callback(new IUserProfile[0]);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Social.ShowAchievementsUI: nobody is signed in.");
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("Social.ShowLeaderboardUI: nobody is signed in.");
		}
	}
}
