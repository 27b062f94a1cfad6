/*
 * Serves localized strings from a language-specific JSON file in Resources. changeSourceTextData
 * picks the file by GlobalData.AppLanguage, parses it with MiniJSON into root and caches four list
 * sections. It runs in Start and must run again after a language change. Most getters read one
 * top-level key, some fill placeholders, and the map, time, rank and equipment getters index the
 * cached lists.
 */
using UnityEngine;
using System.Collections.Generic;

using Facebook.MiniJSON;

public class SourceTextData : MonoBehaviour {
	
	/// <summary>
	/// Parsed top-level object, null until changeSourceTextData runs, so a getter called before
	/// Start throws.
	/// </summary>
	Dictionary<string, object> root;
	
	/// <summary>
	/// Arrays cached from root so the indexed getters skip the key lookup.
	/// </summary>
	List<object> dicTxtMapName;
	List<object> dicTxtTimeName;
	List<object> dicTxtRankName;
	List<object> dicTxtEquip;
	
	// Use this for initialization
	void Start () {
		changeSourceTextData();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void changeSourceTextData(){
		// Loads Data/SourceText/ plus the language's langStrPath entry. If no such TextAsset
		// exists, the cast yields null and the ToString call throws.
		TextAsset valueText = Resources.Load("Data/SourceText/" + GlobalData.langStrPath[GlobalData.AppLanguage]) as TextAsset;
		 
		 root = Json.Deserialize(valueText.ToString()) as Dictionary<string, object>;
		
		dicTxtMapName = root["MapName"] as List<object>;
		dicTxtTimeName  = root["TimeFormat"] as List<object>;
		dicTxtRankName  = root["RankName"] as List<object>;
		dicTxtEquip  = root["EquipTxt"] as List<object>;
	}

	public string GetFishTankLevel ( int level ){
		// The key is built by appending the level, so level 3 reads FishTankUpgradeLabel3.
		return ( root["FishTankUpgradeLabel" + level].ToString());
	}

	public string Get_Tacklebox_name(int idx)
	{
		// Tacklebox_name is one string split on newlines, and idx picks a line. An index past the
		// last line throws.
		return (root["Tacklebox_name"].ToString().Split('\n')[idx]);
	}

	public string Get_GoFishing(int costValue, string mRank, string mUnlockRank )
	{
		// Every # becomes the rank, every * the unlock rank and every $ the cost.
		string value = root["GoFishing"].ToString();
		value = value.Replace("#",mRank.ToString());
		value = value.Replace("*",mUnlockRank.ToString());
		value =  value.Replace("$",costValue.ToString());
		return  value;
	}

	public string Get_Login_Facebook()
	{
		// ServerFBStateAD 0 selects the _ios variant of the login text.
		if( GlobalData.Instance().ServerFBStateAD == 0 ){
			return root["LoginFacebook_ios"].ToString();	
		}else{
			return root["LoginFacebook"].ToString();	
		}
	}

	public string Get_Login_Guest()
	{
		return root["LoginGuest"].ToString();
	}

	public string Get_Purchase()
	{
		return root["Purchase"].ToString();
	}

	public string Get_Recommend()
	{
		return root["Recommend"].ToString();
	}
	public string Get_RecommendStr()
	{
		return root["RecommendStr"].ToString();
	}

	public string Get_Repair_Bucks( int costValue )
	{
		string value = root["RepairBucks"].ToString();
		value =  value.Replace("#", costValue.ToString());
		return  value;
	}
	public string Get_Repair_Coins( int costValue )
	{
		string value = root["RepairCoins"].ToString();
		value =  value.Replace("#", costValue.ToString());
		return  value;
	}

	public string Get_RewardWindow_TitleLabel(){
		return root["RewardTitle_Label"].ToString();
	}
	public string Get_RewardWindow_Label1(){
		return root["RewardLabel1"].ToString();
	}
	public string Get_RewardWindow_Label2(){
		return root["RewardLabel2"].ToString();
	}

	public string Get_STR()
	{
		return root["STR"].ToString();
	}
	public string Get_TEN()
	{
		return root["TEN"].ToString();
	}

	public string Get_OnlyTacklebox(){
		return root["OnlyTacklebox"].ToString();
	}
	
	public string Get_ICOSTH(){
		return root["IncreasedChanceOfSetTheHook"].ToString();
	}
	public string Get_IRP(){
		return root["IncreasedReelPerformance"].ToString();
	}
	public string Get_SetTheHookTime(){
		return root["SetTheHookTime"].ToString();
	}
	public string Get_ItemGet(){
		return root["ItemGet"].ToString();
	}
	
	public string Get_Free(){
		return root["Free"].ToString();
	}
	public string Get_UnknownText(){
		return root["UnknownText"].ToString();
	}

	public string Get_MainQuest(){
		return root["MainQuest"].ToString();
   	}
	public string Get_SubQuest(){
		return root["SubQuest"].ToString();
	}
	public string Get_BuyItem(){
		return root["BuyItem"].ToString();
	}
	
	public string Get_Rate_0(){
		return root["Rate_0"].ToString();
	}
	public string Get_Rate_1(){
		return root["Rate_1"].ToString();
	}
	public string Get_Rate_2(){
		return root["Rate_2"].ToString();
	}
	public string Get_Rate_3(){
		return root["Rate_3"].ToString();
	}
	public string Get_Rate_4(){
		return root["Rate_4"].ToString();
	}
	
	public string GetAlarmMsg(){
		return root["Alarm"].ToString();
	}
	
	public string GetTournamentAlarmMsg(){
		return root["Alarm_Contest"].ToString();
	}
	
	public string GetLbs(){
		return root["Lbs"].ToString();
	}
	
	public string GetFt(){
		return root["Ft"].ToString();
	}
	
	public string GetHowToPlay(){
		return root["HowToPlay"].ToString();
	}

	public string GetSyncError(){
		return root["SyncError"].ToString();
	}
	public string GetByBucks(){
		return root["By_Bucks"].ToString();
	}
	public string GetByCoins(){
		return root["By_Coin"].ToString();
	}
	
	public string GetModeName( int mode ){
		string ret = string.Empty;
		// Only 0 gives the normal name; any other value, negatives included, gives the expert
		// name.
		if( mode == 0 ){
			ret = root["Mode_Normal"].ToString();
		}else{
			ret = root["Mode_Expert"].ToString();
		}
		return ret; 
	}
	
	public string Get_MapNameOrg(int idx)
	{
		// idx % 100 drops the mode part, so 103 reads entry 3 with no mode suffix.
		return dicTxtMapName[idx%100].ToString();
	}
	
	public string Get_MapName(int idx){
		int mode = 0;
		// The mode sits in the hundreds: 103 gives mode 1 and stage 3, so the result is entry 3
		// followed by the expert name in parentheses.
		mode = idx / 100;
		idx = idx % 100;	
		return Get_MapName( idx , mode );
	}
	
	public string Get_MapName(int idx, int mode)
	{
		string ret = dicTxtMapName[idx].ToString();
		ret = ret + " (" + GetModeName(mode) + ")";
		return ret;
	}

	public string Get_TimeName(int kind){
		return dicTxtTimeName[kind].ToString();
	}
	
	public string Get_RankName(int lv){	
		return dicTxtRankName[lv].ToString();
	}
	
	public string Get_EquipTxt(int kind){
		return dicTxtEquip[kind].ToString();
	}
	

	public string GetLevelTxt(){
		return root["Level"].ToString();
	}

	public string GetGotchaTime(string key){
		// Uses as string, so a non-string value gives null instead of its text. A missing key
		// still throws.
		return root[key] as string;
	}
}
