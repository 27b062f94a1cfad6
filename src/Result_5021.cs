/*
 * Reply carrying a percent ratio, which ShopInvenMgr scales by 0.01.
 */
using JsonFx.Json;

public class Result_5021 : Result_JsonBase
{
    public Result_5021_Data data;

    public class Result_5021_Data
    {
        public int ratio;
    }
}
