/*
 * Header shared by every request body derived from UnityJsonData: the command, the account ids,
 * the user index, the game version and id, and the send time.
 */
using UnityEngine;

public class UnityJsonDataHeader
{
	public string comm { get; set; }
	public string facebookid { get; set; }
	public string idfa { get; set; }
	public int userIndex { get; set; }
	public int gamever { get; set; }
	public int gameid { get; set; }
	public long time { get; set; }	// UTC milliseconds since 1970

	/// <summary>
	/// Overwrites all seven header values in one call, so a reused object takes the new ones
	/// entirely.
	/// </summary>
	public void SetHeader(string comm, string facebookid, string idfa, int userIndex, int gamever, int gameid, long time)
	{
		this.comm = comm;
		this.facebookid = facebookid;
		this.idfa = idfa;
		this.userIndex = userIndex;
		this.gamever = gamever;
		this.gameid = gameid;
		this.time = time;
	}
}
