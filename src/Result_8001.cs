/// <summary>
/// Response whose data carries bucks, membership state and end times, remaining days and vipMax.
/// </summary>
public class Result_8001 : Result_JsonBase
{
	public Result_8001_Inner data;
	public class Result_8001_Inner
	{
		public int bucks;
		public int isMember;
		public long memberEndTime;
		public long memberFreeEndTime; 
		public int remainDay;
		public int vipMax;
	}	
}
