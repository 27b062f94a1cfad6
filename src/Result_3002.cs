/*
 * Result class whose GetData list holds one Result_3002_Data per entry. Each entry starts from the
 * defaults set in its constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class Result_3002 : Result_JsonBase 
{
	public List<Result_3002_Data> GetData;
	public class Result_3002_Data
	{
		/// <summary>
		/// so_userid and soType start at -1 rather than 0. userIndex, sendtime and requestFriend
		/// are not set here and keep the language defaults of 0 and false.
		/// </summary>
		public Result_3002_Data()
		{
			username			= string.Empty;
			userLv			= 0;
			totalExp		= 0;
			message			= 0;
			fuserid			= 0;
			lastPacketTime	= 0;
			so_userid		= "-1";
			soType			= -1;
		}
		
		public string	username 		{ get; set; } 
		public int 		userLv 			{ get; set; } 
		public int 		totalExp 		{ get; set; } 
		public int 		message 		{ get; set; } 
		public int		userIndex		{ get; set; }
		public long		fuserid;
		public long		lastPacketTime	{ get; set; }
		public string	so_userid		{ get; set; }
		public int		soType			{ get; set; }

		public int		sendtime;
		public bool		requestFriend;
	}
}
