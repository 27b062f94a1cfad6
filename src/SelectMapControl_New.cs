/*
 * Tracks the selected map stage and mode. NextStage and PrevStage step around a ring of MAX_STAGE
 * stages, reset the mode to 0 and refresh RF2UI_Control with select-map mode 1. setState jumps
 * straight to a stage and refreshes with mode 0. Mode values match eModeName: 0 normal, 1 EX.
 */
using UnityEngine;

public class SelectMapControl_New : MonoBehaviour
{		
	int maxStage = 8;

    int currStage = 0;
    int currMode = 0;

	int energyCode = 0;
	//----------------------------------
	// static variables
	//----------------------------------
	public enum eModeName :  int
	{
		eMode_Normal	,
		eMode_EX		,
	};
	
	public int CURR_MODE {
		get {
			return currMode;
		}
	}
			
	//----------------------------------
	// variables
	//----------------------------------
	public int MapIndex{
	    get{
		return currStage;
		}
	}
    public int MAX_STAGE{
	    get{
		return maxStage;
		}
	}
	
	public int SpendEnergyCode{
		get{ return energyCode; }
		set{ energyCode = value; }
	}

    //-----------------------------------------------------
    public void NextStage ()
    {		
        // Wraps past the last stage: with maxStage 8, stage 7 goes to 0.
        int nextStage = currStage + 1;
        if (nextStage == MAX_STAGE) { nextStage = 0; }
        currStage = nextStage;
		
		ChangeMode(0);        
		RF2UI_Control.instance().SetSelectMapMode(1);
    }





  
    public void PrevStage ()
    {
        // Wraps below zero: stage 0 goes to MAX_STAGE - 1, which is 7.
        int nextStage = currStage - 1;
        if (nextStage < 0) { nextStage = MAX_STAGE - 1; }
        currStage = nextStage;
		
		ChangeMode(0);
		RF2UI_Control.instance().SetSelectMapMode(1);
    }
		
	//-----------------------------------------------------
	public void ChangeMode( int newMode ){
		currMode = newMode;
	}
	
	//-----------------------------------------------------    
    public void setState ( int stage_num ) { 
        // The stage is stored as given, and this overload always sets the mode back to 0.
        currStage = stage_num;
		ChangeMode(0);
		RF2UI_Control.instance().SetSelectMapMode(0);
    }

    public void setState ( int stage_num, bool bNormal ) { ///< 처음 하는 사람을 위한 스테이지 로딩
        currStage = stage_num;

        // A true bNormal picks mode 0 and false picks mode 1. Both branches then refresh with
        // select-map mode 0.
        if (bNormal)
        {
            ChangeMode(0);
            RF2UI_Control.instance().SetSelectMapMode(0);
        }
        else
        {
            ChangeMode(1);
            RF2UI_Control.instance().SetSelectMapMode(0);
        }
    }
}
