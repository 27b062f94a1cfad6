/*
 * JSON body of a fishing battle's result under the shared header: getSC and getBucks, the fish,
 * the rod, line and lure used with upgrades and durability, experience, map, mode flags, item
 * counts and the outcome.
 */
using UnityEngine;

public class Json_2060 : UnityJsonDataHeader
{
	public int getSC { get; set; }
	public int getBucks { get; set; }
	public int fishid { get; set; }
	public int fishgrade { get; set; }
	public string fishwe { get; set; }
	public int bigfishFlag { get; set; }
	public int fishprice { get; set; }
	public long rodIndex { get; set; }
	public int rodUpgrade { get; set; }
	public int rodDur { get; set; }	// durability used in this battle
	public long lineIndex { get; set; }
	public int lineUpgrade { get; set; }
	public int lineDur { get; set; }	// durability used in this battle
	public long lureIndex { get; set; }
	public int gExp { get; set; }
	public int mapIndex { get; set; }
	public int reeling { get; set; }
	public int tournamentFlag { get; set; }
	public int powerUPFlag { get; set; }
	public int comboCount { get; set; }
	public int autoswipe { get; set; }
	/// <summary>
	/// Ids 408 to 410 are the battle consumables in ItemWindow slots 0 to 2.
	/// </summary>
	public int item408 { get; set; }
	public int item409 { get; set; }
	public int item410 { get; set; }
	public int getitem408 { get; set; }
	public int getitem409 { get; set; }
	public int getitem410 { get; set; }
	public int vipable { get; set; }
	/// <summary>
	/// A lost fish uses MasterDataTable.basis_log_fail_data: 2 for a line cut by distance, 3 for
	/// one broken by tension.
	/// </summary>
	public int bSuccess { get; set; }	// 1 = caught, otherwise the fail cause
	public long battleTime { get; set; }	// seconds
	public string bIndex { get; set; }
}
