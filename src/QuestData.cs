using UnityEngine;

//퀘스트의 한 종류를 지칭했었음
//지금은 퀘스트의 구성요소를 담는  컨테이너로 용도가 바꼈지만 데이터를 편집하려면 이것을 이용해야 한다
public class QuestData : MonoBehaviour
{
	public enum QuesState
	{
		READY,
		PROGRESS,
		DONE
	}

	public TextAsset questDescEng;		//Engilsh
	public TextAsset questDescKor;		//국어
	public int id;

	public int		point;	//포인트 퀘스트에만 붙여야 할 정보

	[HideInInspector]
	public QuestChecker questChecker;

	private string		title;
	private string		descript;
	private string		condition;	

	public string Title		{ get { return title; } }
	public string Descript	{ get { return descript; } }
	public string Condition	{ get { return condition;}}

	/// <summary>
	/// The text needs at least two newlines. Line one becomes the title, line two the description,
	/// and the rest the condition.
	/// </summary>
	void Awake()
	{
		string tDesc;
		// 1 means English; every other value selects Korean.
		if(GlobalData.AppLanguage == 1)	// ENG
			tDesc = questDescEng.text;
		else							// KOR 
			tDesc = questDescKor.text;

		// A missing newline gives -1, and Substring then throws.
		int index = tDesc.IndexOf('\n');

		title = tDesc.Substring(0, index);
		tDesc = tDesc.Remove(0, index+1);
		
		index = tDesc.IndexOf('\n');
		descript = tDesc.Substring(0, index);
		tDesc = tDesc.Remove(0, index+1);
		
		condition = tDesc;
	}

	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{

	}
}
