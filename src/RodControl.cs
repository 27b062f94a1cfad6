/*
 * Turns the device accelerometer into the rod's rotation each frame and detects a casting shake.
 * Update stores the per-second change of each axis, which CheckCast reads later, so CheckCast sees
 * values from the last unpaused frame. The tilt (euler.x, 0 to 90 degrees) feeds GetRodAngleX,
 * GetRodState and RodManager's animation frame; in battle the rod also rolls toward the lure.
 */
using UnityEngine;

public class RodControl : MonoBehaviour {

    public Transform rodEdgePos;
    public Transform lurePos;
    public GUIText castPowerTxt;

    public float fSpeed = 0.5f;     // For Ani speed
    public float maxTurnLean = 50f;
    public float maxTilt = 50f;
	public float sensitivity = 10f;
    public float castThreshold = 30f;  // 캐스팅을 시도 하기 위해 흔들어야 할 최소 수치 값. 값이 낮을수록 캐스팅 물리량이 쌔짐.

    private Vector3 euler = Vector3.zero;    
    private Vector3 lastAcceleration = Vector3.zero;


    public const int rodNoMove = 0;
    public const int rodMoveUp = 1;
    public const int rodMoveDown = 2;

    private int rodState;
    private float xlength;
    private float ylength;
    private float zlength;
    private float Velocity;

    private bool bPause = false;
    public bool Pause
    {
        get { return bPause; }
        set { bPause = value; }
    }

    private bool bCast = false;
    public bool IsCast
    {
        get { return bCast; }
        set { bCast = value; }
    }

	// Use this for initialization
    void Start()
    {
        if (SystemInfo.deviceModel == "iPad")
        {
            castThreshold = 20;
        }

        lastAcceleration = lurePos.position;
	}

	// Update is called once per frame
	void Update () {
        if (bPause == true)     return;

		Vector3 acceleration = Input.acceleration;
		float time = Time.deltaTime;
        // Rate per second, taken as previous minus current reading; only CheckCast uses these.
        xlength = (lastAcceleration.x - acceleration.x) / time;
        ylength = (lastAcceleration.y - acceleration.y) / time;        
        zlength = (lastAcceleration.z - acceleration.z) / time;

		
        float lastRodXAngle = euler.x;

        if (xlength == 0)  acceleration.x = lastAcceleration.x;
		// Each frame closes 8% of the gap: with acceleration.x at 0.5 and maxTurnLean 50 the
		// target is 25, so from 0 the yaw becomes 2 on the first frame.
		euler.y = Mathf.Lerp(euler.y, acceleration.x * maxTurnLean, 0.08f);

        if (ylength == 0)  acceleration.y = lastAcceleration.y;
        // 주의 ! 최대 rodAngleX = 90;
        euler.x = Mathf.Lerp(euler.x, -acceleration.y * maxTilt, 0.08f);
        if (zlength == 0)  acceleration.z = lastAcceleration.z;


        // 주의 ! 최대 rodAngleX = 90;
        if (euler.x < 0)    euler.x = 0;
        if (euler.x > 90)    euler.x = 90;

        eState curState = StateManager.Instance().gameState;

        if (curState == eState.state_Battle)
        {            
            Vector3 rodV1 = rodEdgePos.position - transform.position;
            Vector3 rodV2 = lurePos.position - transform.position;
            rodV1.y = 0;
            rodV2.y = 0;            

            // Horizontal angle between tip and lure, doubled, then eased over about 0.15 s; it
            // turns negative only when the tip is more than 0.4 units right of the lure.
            float angle = Vector3.Angle(rodV1, rodV2);
            int dir = 1;

            if (rodEdgePos.position.x > lurePos.position.x + 0.4f)
                dir = -1;

        euler.z = Mathf.SmoothDampAngle(euler.z, angle * 2 * dir, ref Velocity, 0.15f);
        }

        // Rod Animation 하는 이벤트
        float deltaAngle = lastRodXAngle - euler.x;

        // A tilt change above 1 degree this frame counts as up (tilt grew) or down (tilt shrank);
        // anything smaller is no movement.
        if (Mathf.Abs(deltaAngle) > 1)
        {
            if (deltaAngle < 0)
                rodState = rodMoveUp;
            else
                rodState = rodMoveDown;

            lastRodXAngle = euler.x;
        }
        else
        {
            rodState = rodNoMove;
        }
		
		Quaternion rotation = Quaternion.Euler(euler);
		// Quaternion.Lerp clamps t to 1, so with sensitivity 10 the rotation is set straight to
		// the target.
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, sensitivity);
		
        lastAcceleration = acceleration;
	}

    public bool CheckCast()
    {
        Vector3 accLength = new Vector3(xlength, ylength, zlength);
        float length = accLength.magnitude;

        // A cast needs y to rise by at least 2 per second and z to fall by at least 3 per second,
        // and then the combined rate must exceed castThreshold (20 on iPad).
        if (ylength > -2.0f || zlength < 3.0f)
        {
            return false;
        }

        length = Mathf.Abs(length);

        if (length > castThreshold)
        {
            lurePos.GetChild(0).position = lurePos.position;
            SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.RodCast, false);
            return true;
        }

        return false;
    }

    public void SetCast()
    {
        IsCast = false;
        lurePos.GetChild(0).position = lurePos.position;
        SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.RodCast, false);
    }
    public void Reset()
    {
        euler = Vector3.zero;
        lastAcceleration = Vector3.zero;
        rodState = 0;
        transform.rotation = Quaternion.identity;
    }

    public float GetRodAngleX()
    {
        // Returns double the tilt, 0 to 180; RodManager halves it again.
        return euler.x * 2;
    }

    public float GetRodAngleY()
    {
        return euler.y;
    }

    public int GetRodState()
    {
        return rodState;
    }
}
