using JsonFx.Json;

/// <summary>
/// Reply to request 5016: the UTC times at which each draw unlocks.
/// </summary>
public class Result_5016 : Result_JsonBase
{
    public class Result_5016_Inner
    {
        public long t1000_time; // 뽑기 봉인 풀림 UTC
        public long t1001_time; // 골드 뽑기 봉인 풀림 UTC
    }

    public Result_5016_Inner data;
}
