/*
 * Places this button evenly between two marker transforms on the x axis by its slot number. In the
 * editor it repositions every frame so marker edits show at once.
 */
using UnityEngine;

public class UISpaceBTN : MonoBehaviour {

    public Transform StartBTNPos;
    public Transform EndBTNPos;
    public int BtnPosNum;

    public float TotalBTNCount = 5;
	// Use this for initialization
	void Start () {
        ChangePos();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Application.isEditor)
        {
            ChangePos();
        }
	}

    void ChangePos()
    {
        float StartPosX = StartBTNPos.localPosition.x;
        float EndPosX = EndBTNPos.localPosition.x;

        float posX = EndPosX - StartPosX;
        // With start 0, end 400 and TotalBTNCount 5, the spacing is 100, so slot 2 lands at x 200.
        float posGap = (posX / (TotalBTNCount - 1)) * BtnPosNum;


        Vector3 Pos = transform.localPosition;
        Pos.x = StartPosX + posGap;
        transform.localPosition = Pos;
    }
}
