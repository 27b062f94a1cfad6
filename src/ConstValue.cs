/// <summary>
/// Groups compile-time constants for build selection, scenes, rendering layers, devices, languages,
/// product types and social login, mostly as runs of integer codes. Because every member is const,
/// the compiler copies each value into the code that reads it, so a changed value only takes effect
/// once that code is rebuilt.
/// </summary>
public struct ConstValue
{
	public const string GoogleAPIKey = "YOUR_GOOGLE_API_KEY";
	public const bool NEXT_VER = true;
	
	public const int BUILD_DEV = 0;
	public const int BUILD_QA = 1;
	public const int BUILD_LIVE = 2;

	/// <summary>
	/// Picks one of the three build codes above; with BUILD_DEV it holds 0.
	/// </summary>
	public const int BuildKInd = BUILD_DEV;
	
	public const int FISH_COUNT = 99;
	
	/// <summary>
	/// 개발버전인지 베타버전인지 확인 테스트
	/// </summary>
	public const bool IsDevVersion = false;

	public const int BuildNumber = 134;
	
	public const int AppearBigRank = 2;
	public const int SetTheHookOpenRank = 0;
	
	public const int CrazyBlockRank = 0;
	public const int DailyAlbumeRank = 2;

	public const int GameID = 1000000;
	
	public const bool IsUseGameCenter = true;
	
	public const int LureBuyCount = 50;

	/// <summary>
	/// Scene 종류
	/// </summary>
	public const int SceneType_Data = 0;
	/// <summary>
	/// Scene codes run without gaps from 0 to 12, so Map1 to Map5 take 4 to 8.
	/// </summary>
	public const int SceneType_Title = 1;
	public const int SceneType_Select = 2;
	public const int SceneType_Mainmap = 3;
	public const int SceneType_Map1 = 4;
	public const int SceneType_Map2 = 5;
	public const int SceneType_Map3 = 6;
	public const int SceneType_Map4 = 7;
	public const int SceneType_Map5 = 8;
	
	public const int SceneType_LureShot = 9;
	public const int SceneType_UI = 10;
	public const int SceneType_FishNet = 11;
	public const int SceneType_Quest = 12;
	
	/// <summary>
	/// Layer numbers 8 to 11 are consecutive.
	/// </summary>
	public const int Layer_UI = 8;//UI적중 Mesh 
	public const int Layer_UIObject = 9;//UI랑 Fish Mesh 적중하지 않게한다.
	public const int Layer_UIUp = 10;
	public const int Layer_UILight = 11;
	
	/// <summary>
	/// 디바이스 타입
	/// </summary>
	public const int DeviceModel_IPhone = 0;
	public const int DeviceModel_IPodTouch = 1;
	public const int DeviceModel_Android = 2;
	public const int DeviceModel_IPad = 3;
	
	/// <summary>
	/// Generation codes rise in the listed order, 3th as 0 up to 5th as 3.
	/// </summary>
	public const int IPhoneGen_3th = 0;
	public const int IPhoneGen_4th = 1;
	public const int IPhoneGen_4Sth = 2;
	public const int IPhoneGen_5th = 3;
	
	/// <summary>
	/// 적용하는 언어 리스트
	/// </summary>
	public const int Language_Kr = 0;
	/// <summary>
	/// Ten language codes run without gaps from 0 (Kr) to 9 (Ru).
	/// </summary>
	public const int Language_En = 1;
	public const int Language_Cs = 2;
	public const int Language_Ct = 3;
	public const int Language_Ja = 4;
	public const int Language_De = 5;
	public const int Language_Fr = 6;
	public const int Language_Es = 7;
	public const int Language_Pt = 8;
	public const int Language_Ru = 9;
	
	/// <summary>
	/// Max User Level
	/// </summary>
	public const int MaxUserLevel = 33;
	
	/// <summary>
	/// 상품 타입
	/// </summary>
	public const int RECHARGE_BUCKS = 10;
	/// <summary>
	/// Product types start at 10 and rise by one, ending with membership at 15.
	/// </summary>
	public const int RECHARGE_COINS = 11;
	public const int RECHARGE_CONSUMABLE = 12;
	public const int RECHARGE_FREEBUCKS = 13;
	public const int RECHARGE_ENERGY = 14; //하트 구매
	public const int RECHARGE_MEMBERSHIP = 15; //VIP 구매
	
	/// <summary>
	/// 소셜 로그인 종류
	/// </summary>
	public const int SOCIAL_NONE = -2;
	/// <summary>
	/// No login code is 0: the no-login and guest codes are negative, and the named providers are 1
	/// to 3.
	/// </summary>
	public const int SOCIAL_GUEST = -1;
	public const int SOCIAL_FACEBOOK = 1;
	public const int SOCIAL_GOOGLE = 2;
	public const int SOCIAL_GAMECENTER = 3;
}
