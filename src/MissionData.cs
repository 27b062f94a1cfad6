using UnityEngine;

public class MissionData : MonoBehaviour
{
    //Quest Type
    //Common

    //Point Quest
    //Longpole
	//  E rank
	//  D rank
	//  C rank
	//  B rank
	//  A rank
	//  S rank
	//  SS rank

    //Count Quest
	//  Species
	//  Trophy
	//  Total Weight
	//  Points

    public int missionType;
    //Need Contents
    public TextAsset questDescEng;		//Engilsh
    public TextAsset questDescKor;		//국어
    public float[] target;
    public int[] condition;
	public float[] rewardRatio;

	//Hide
	private string		descript;
	private string		conditions;	

	public string Descript	{ get { return descript; } }
	public string Condition	{ get { return conditions;}}

	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Fills descript with the first line of the quest text and condition with the rest, after '#'
	/// is replaced by the target.
	/// </summary>
	public void SetMissionInfo(int tIndex)
	{
		string tDesc;
		// Here 1 means English and anything else Korean, while ItemData treats 0 as Korean.
		if(GlobalData.AppLanguage == 1)	// ENG
			tDesc = questDescEng.text;
		else							// KOR 
			tDesc = questDescKor.text;

		string targetStr = string.Empty;
		int targetIndex = 0;
		// An empty target array leaves targetIndex at 0.
		if(target.Length > 0)
			targetIndex= (int)target[tIndex];

		if(missionType == 2 || missionType == 3) 
        {
			targetStr = GlobalData.Instance().GetFishDataOriginal(targetIndex).Fishname; 
        }
		else if(missionType >= 4 && missionType <= 7) 
        {
			// Indexes 0 to 6 map to E through SS. Any other value throws.
			string[] rankStr = {"E",
								"D",
								"C",
								"B",
								"A",
								"S",
								"SS",
			};
			targetStr = rankStr[targetIndex];
		}
		else if(missionType >= 8 && missionType <= 11) 
        {
			// This branch reads target[tIndex] directly, so an empty array throws here.
			targetStr = target[tIndex].ToString();
		}

		tDesc = tDesc.Replace("#", targetStr);
		
		// The text must contain a newline. Otherwise index is -1 and Substring throws.
		int index = tDesc.IndexOf('\n');
		descript = tDesc.Substring(0, index);
		tDesc = tDesc.Remove(0, index+1);
		conditions = tDesc;

	}
}
