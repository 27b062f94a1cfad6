using UnityEngine;

public class FishAppearCircle : MonoBehaviour {
	public GameObject FishAppear_Circle_01;
	public GameObject FishAppear_Circle_02;

	/// <summary>
	/// Each element is a map-name object inside circle 01, and ShowOnCircle leaves only the one at
	/// mapIdx1 active.
	/// </summary>
	public GameObject[] Circle_01_MapName;
	public GameObject[] Circle_02_MapName;

	void Start () {
	
	}

	void Update () {
	
	}

	public void ShowOffAll()
	{
		FishAppear_Circle_01.SetActive(false);
		FishAppear_Circle_02.SetActive(false);
	}

	/// <summary>
	/// Count 1 shows circle 01 alone and count 2 shows both circles. Any other count leaves both
	/// hidden, because ShowOffAll runs first. mapIdx2 is read only when count is 2.
	/// </summary>
	public void ShowOnCircle(int count, int mapIdx1, int mapIdx2)
	{
		ShowOffAll ();
		if (count == 1) {
			FishAppear_Circle_01.SetActive(true);

			// Clearing every label first leaves a single visible name. For example, mapIdx1 = 2
			// keeps only element 2 on, and mapIdx1 must be below Length.
			for(int i=0; i<Circle_01_MapName.Length; i++)
			{
				Circle_01_MapName[i].SetActive(false);
			}
			Circle_01_MapName[mapIdx1].SetActive(true);
		}else if(count == 2)
		{
			FishAppear_Circle_01.SetActive(true);
			FishAppear_Circle_02.SetActive(true);
			
			for(int i=0; i<Circle_01_MapName.Length; i++)
			{
				Circle_01_MapName[i].SetActive(false);
			}
			for(int i=0; i<Circle_02_MapName.Length; i++)
			{
				Circle_02_MapName[i].SetActive(false);
			}
			Circle_01_MapName[mapIdx1].SetActive(true);
			Circle_02_MapName[mapIdx2].SetActive(true);
		}
	}
}
