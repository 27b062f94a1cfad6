/*
 * Plain holder for one quest entry's index, goal, reward ID and reward value; the parameterless
 * constructor sets all four to zero.
 */
using UnityEngine;

public class SpotAlbumQuestData
{
    public int qIndex;
    public int qGoal;           // 달성 목표
    public int rewardID;
    public int rewardValue;     // 리워드 수치

    public SpotAlbumQuestData()
    {
        qIndex = 0;
		qGoal = 0;          // 달성 목표
        rewardID = 0;
		rewardValue = 0;    // 리워드 수치
	}

    public SpotAlbumQuestData(int index, int goal, int rID, int rValue)
    {
        qIndex = index;
        qGoal = goal;
        rewardID = rID;
        rewardValue = rValue;
	}
}
