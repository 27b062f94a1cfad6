/*
 * Holds one fish ID, which defaults to zero.
 */
using UnityEngine;

public class SpotCatchFishData {

    public int fishID;
 
    public SpotCatchFishData()
    {
        fishID = 0;
    }

    public SpotCatchFishData(int fID)
    {
        fishID = fID;	
    } 
}
