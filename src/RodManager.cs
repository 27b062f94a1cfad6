/*
 * Loads the selected rod model, attaches the line tip to its last bone and drives the rod's bend
 * animation from the tilt RodControl computes. The bend plays short ranges of the model's one
 * clip, re-added as "ani3" whenever the tilt enters a new 4.5-degree step. Casting, pausing and
 * the cast flag are forwarded to the RodControl on the same object, cached in Awake.
 */
using UnityEngine;

public class RodManager : MonoBehaviour {

    private static RodManager inst = null;
    /// <summary>
    /// Finds the first RodManager in the scene on the first call and caches it; returns null if
    /// there is none.
    /// </summary>
    public static RodManager Instance()
    {
        if (inst == null)
        {
            inst = FindObjectOfType(typeof(RodManager)) as RodManager;
        }
        return inst;
    }

    public GameObject fishLine;
    public Transform rodEdge;
    public Transform boatPos;
    public GameObject rodObject;
    public RodData rodData;
    public int rodIndex;

    private RodControl rodControl;

    private const string lastBoneName = "Root/Bone01/Bone02/Bone03/Bone04/Bone05/Bone06/Bone07/Bone08/Bone09/Bone10";
    private const string rodObjectName = "Bone01";

    private int    curAniFrame = 0;
    private Vector3 edgePosition;

	// Use this for initialization
	void Awake () {
        rodControl = GetComponent<RodControl>();
	}

    void Start()
    {
        // Kept so ChangeRod can put the detached tip back where it started.
        edgePosition = rodEdge.transform.position;
        SetRodType();

        Animation anim = rodObject.GetComponent<Animation>();
        // The idle clip covers frames 1 to 7 of the model's clip.
        anim.AddClip(anim.clip, "ani", 1, 7);
        
        anim.Play("ani");
    }
	
	// Update is called once per frame
	void Update () {

        /////// 수정함, 캐스팅 라인 조정 문제 때문에 Rod Animation 시점 조정
        eState curState = StateManager.Instance().gameState;
        switch (curState)
        {
            case eState.state_Battle:
                {
                    float curAngle = rodControl.GetRodAngleX() * 0.5f;
                    // Tilt 0 to 90 maps to frames 0 to 20, e.g. 31 degrees gives 6. Nothing
                    // happens while a clip plays, so curAniFrame updates only when a new clip
                    // starts and intermediate steps can be skipped.
                    int frame = (int)(curAngle / 4.5f);

                    if (curAniFrame == frame)   return;

                    if (rodObject.GetComponent<Animation>().isPlaying == true)  return;

                    // 캐스팅 전
                    if (curAniFrame < frame)
                    {
                        // Bending up plays the forward range offset by 7, e.g. 3 to 6 plays frames
                        // 10 to 13 at 0.3 speed.
                        rodObject.GetComponent<Animation>().AddClip(rodObject.GetComponent<Animation>().clip, "ani3", curAniFrame + 7, frame + 7);
                        rodObject.GetComponent<Animation>()["ani3"].speed = 0.3f;
                        rodObject.GetComponent<Animation>().Play("ani3");
                    }
                    else
                    {
                            //Ani4 -> Ani3로 바꾸면서 translate[1] 떨림현상 잡음
                            rodObject.GetComponent<Animation>().AddClip(rodObject.GetComponent<Animation>().clip, "ani3", 20 - curAniFrame + 28, 20 - frame + 28);
                        rodObject.GetComponent<Animation>().Play("ani3");
                    }

                    curAniFrame = frame;
                }
                break;
        }
    }

    public void ChangeState(eState state)
    {
    }

    public void RodAnim()
    {
        // Same frame selection as the battle case in Update, callable from any state.
        float curAngle = rodControl.GetRodAngleX() * 0.5f;
        int frame = (int)(curAngle / 4.5f);

        if (curAniFrame == frame)   return;

        if (rodObject.GetComponent<Animation>().isPlaying == true)  return;

        // 캐스팅 전
        if (curAniFrame < frame)
        {
            rodObject.GetComponent<Animation>().AddClip(rodObject.GetComponent<Animation>().clip, "ani3", curAniFrame + 7, frame + 7);
            rodObject.GetComponent<Animation>()["ani3"].speed = 0.3f;
            rodObject.GetComponent<Animation>().Play("ani3");
        }
        else
        {//Ani4 -> Ani3로 바꾸면서 translate[1] 떨림현상 잡음
            // Bending down plays a mirrored range at normal speed, e.g. 6 to 3 plays frames 42 to
            // 45.
            rodObject.GetComponent<Animation>().AddClip(rodObject.GetComponent<Animation>().clip, "ani3", 20 - curAniFrame + 28, 20 - frame + 28);
            rodObject.GetComponent<Animation>().Play("ani3");
        }

        curAniFrame = frame;    
    }

    // Animation change(ani => ani2 or ani2 => ani)
    public void SetRodAnimLevel(int level)
    {
        // Level 0 removes the idle clip, 1 switches to frames 7 to 10, and 2 restores the idle
        // clip only if level 1 was applied; other values do nothing.
        if (level == 0)
        {
            rodObject.GetComponent<Animation>().RemoveClip("ani");
            return;
        }
        else if (level == 1)
        {
            rodObject.GetComponent<Animation>().AddClip(rodObject.GetComponent<Animation>().clip, "ani2", 7, 10);
            rodObject.GetComponent<Animation>().Play("ani2", PlayMode.StopAll);
        }
        else if (level == 2)
        {        
            if (rodObject.GetComponent<Animation>().GetClip("ani2") == null)    return;

            rodObject.GetComponent<Animation>().RemoveClip("ani2");
            rodObject.GetComponent<Animation>().AddClip(rodObject.GetComponent<Animation>().clip, "ani", 1, 7);
            rodObject.GetComponent<Animation>().Play("ani", PlayMode.StopAll);
        }        
    }

    public void SetRodType()
    {
        // A model is loaded only when none is assigned, so one already set in the scene is kept.
        if (rodObject == null)
        {
            rodData = Player.Instance().GetSelectRodData();
            rodObject = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Rod_prefab/", rodData.abPrefabPath);
            rodObject.transform.Rotate(0, -90, 0);
        }
        rodObject.transform.position = transform.position;
        // The tip follows the last bone so the line moves with the bend.
        rodEdge.parent = rodObject.transform.Find(lastBoneName).transform;
        rodObject.transform.parent = transform;
    }

    public void ChangeRod()
    {
        // The tip is detached first, since destroying the model would destroy it too as a child.
        rodEdge.transform.parent = null;
        rodEdge.transform.position = edgePosition;
        rodControl.Reset();
        
        if (rodObject != null)   Destroy(rodObject);
        rodObject = null;
        
        SetRodType();
        
        Animation anim = rodObject.GetComponent<Animation>();
        anim.AddClip(anim.clip, "ani", 1, 7);
        
        anim.Play("ani");
    }

    public GameObject GetSelectedRod()
    {
        return null;
    }

    public bool CheckCast()
    {
        // In one mode a cast comes from the accelerometer shake; in the other it is the flag set
        // through SetCastState.
        if (!Support.B_ZENMETOR)
        {
            return rodControl.CheckCast();
        }
        else
        {
            return rodControl.IsCast;
        }
    }

    public void SetCast()
    {
        rodControl.SetCast();
    }

    public void SetCastState(bool isCast)
    {
        rodControl.IsCast = isCast;
    }

    // Game Stop 이랑 비슷
    public void Pause()
    {
        // Stops RodControl.Update, which also freezes the rates CheckCast reads.
        rodControl.Pause = true;
    }

    public void Resume()
    {
        rodControl.Pause = false;
    }

    public int GetRodType()
    {
        return 0;
    }
}
