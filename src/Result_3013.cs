/*
 * Result holding one data object with fPoint and sendCount plus their fPointNow and sendCountNow
 * counterparts.
 */
using UnityEngine;

public class Result_3013 : Result_JsonBase 
{
    public Result_3013_Data data;
    public class Result_3013_Data
    {
      
        public int fPoint;
        public int sendCount;
      
        public int fPointNow;
        public int sendCountNow;
        
    }
}
