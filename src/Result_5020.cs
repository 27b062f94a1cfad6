/*
 * Result type deriving from Result_JsonBase, with nested data holding two integers, rCount and SC.
 */
using SimpleJSON;
using JsonFx.Json;

//-- 릴판매
public class Result_5020 : Result_JsonBase
{    
    public Result_5020_Data data;
    
    public class Result_5020_Data
    {
        public int rCount;
        public int SC;
    }
}
