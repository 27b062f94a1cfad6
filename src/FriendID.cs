using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Cache of downloaded profile pictures, keyed by social id ("f_" + Facebook id or "g_" + Google
/// id), and the answer of the last friend request.
/// </summary>
public static class FriendID
{
	/// <summary>
	/// Answer sent with a friend request reply (Json_3009): true accepts, false declines.
	/// </summary>
	public static bool isAccept;

	private static Dictionary<string, Texture2D> friendPics = new Dictionary<string, Texture2D>();

	public static void AddFriendPics(string socialId, Texture2D tex)
	{
		friendPics[socialId] = tex;
	}

	public static Texture2D GetFriendPics(string socialId)
	{
		Texture2D tex;
		if (friendPics.TryGetValue(socialId, out tex))
			return tex;
		return null;
	}
}
