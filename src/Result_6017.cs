/// <summary>
/// Response whose data carries the energy buy count and current bucks, coin and energy.
/// </summary>
public class Result_6017 : Result_JsonBase
{
	public Result_6017_Inner data;
	
	public class Result_6017_Inner
	{
		public int energyBuyCount;
		public int myBucks;
		public int myCoin;
		public int myEnergy;
	}
}
