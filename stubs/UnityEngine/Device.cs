// Stand-in for the Unity engine: Screen, SystemInfo and Handheld, describing this machine as a
// phone-sized Linux player.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	/// <summary>A phone held upright: 640 x 1136 pixels (not iPad's 768 x 1024, which the game
	/// treats apart).</summary>
	public static class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
	}

	public static class SystemInfo
	{
		static string uniqueIdentifier;

		/// <summary>"PC": not an iPhone or iPad, which the game checks for.</summary>
		public static string deviceModel { get { return "PC"; } }

		/// <summary>40 hex digits that stay the same on this machine: the SHA-1 of its machine id (of its
		/// host name if it has none), as Unity gives a hash on desktop players.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (uniqueIdentifier == null)
				{
					string seed = null;
					foreach (string file in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
					{
						try
						{
							if (File.Exists(file)) seed = File.ReadAllText(file).Trim();
						}
						catch (IOException) { }
						catch (UnauthorizedAccessException) { }
						if (!string.IsNullOrEmpty(seed)) break;
					}
					if (string.IsNullOrEmpty(seed)) seed = Environment.MachineName;
					uniqueIdentifier = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(seed))).ToLowerInvariant();
				}
				return uniqueIdentifier;
			}
		}
	}

	public static class Handheld
	{
		/// <summary>There is no motor to run.</summary>
		public static void Vibrate() { }
	}
}
