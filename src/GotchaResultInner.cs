/*
 * Json_5015 is a request body that takes shopindex from the current GotchaUI gacha type and today
 * from the current date as an int. Result_5015 and Result_5019 both carry a GotchaResultInner,
 * which holds the won items (ID, count, name, index) plus balances and two timestamps.
 */
using UnityEngine;
using System.Collections.Generic;

public class Json_5015 : UnityJsonDataHeader
{
    public int shopindex;
    public int today;

    public Json_5015()
    {
        shopindex = (int)GotchaUI.Instance.currentGotchaType;
        today = RF2Facebook_Json.nowDateToInt();
    }
}

public class Result_5015 : Result_JsonBase
{
    public GotchaResultInner data;
}

public class Result_5019 : Result_JsonBase
{
    public GotchaResultInner data;
}

public class GotchaResultInner
{
    public class Result_5015_Inner_Inner
    {
        public int gacha_get_id;
        public int gacha_get_value;
        public string gacha_get_name;
        public long gacha_get_index;
    }

    public List<Result_5015_Inner_Inner> items;
    public int SC;
    public int bucks;
    public int pPoint;
    public long t1000_time;
    public long t1001_time;
    public int gaPoint;
}
