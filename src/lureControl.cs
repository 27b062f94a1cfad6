using UnityEngine;

/// <summary>
/// Moves the lure body. It handles the flight after Cast, keeps the lure near rodEdge depending on
/// game state, and steers it as the cast distance changes.
/// </summary>
public class lureControl : MonoBehaviour 
{
	public Transform rodEdge;
	public float lineLength = 1.2f;
	public float catchLineLength;
	public Rigidbody dummyBody;
	
	GameObject lureObject;
	private Vector3 force = Vector3.zero;
	float distance;
			
	float savedLength;
	int selectedLure;
	bool bShot;
	float shotTimer;
	bool bLureCollision;

	public bool Shot
	{
		set{bShot = value;}
	}
	
	public bool LureCollision
	{
		get{return bLureCollision;}
		set{bLureCollision = value;}
	}
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update() 
	{
	}
	
	void FixedUpdate()
	{
		if(transform == null) return;
		
		//낚시줄이 던져졌다.
		if(bShot)
		{
			// This runs in FixedUpdate, so the timer advances by the physics step. The flight ends
			// on a trigger contact or after 2.1 s.
			shotTimer += Time.deltaTime;
			lureObject.rigidbody.velocity = Vector3.zero;
			
			if(shotTimer > 2.1f)
			{
				EndShot();
			}
			
			return;
		}

		//state에 따른 캐스팅 진행 
		eState nowState = StateManager.Instance().gameState;
		
		//루어가 적정 사거리에서 벗어난 경우 적정 거리로 보내줌 
		if(nowState == default(eState) || nowState == eState.state_None || nowState == eState.state_Reward  || nowState == eState.state_Failed || nowState == eState.state_QuestComplete)
		{
			Vector3 deltaV = rigidbody.position - rodEdge.position;
			float sqrDist = deltaV.sqrMagnitude;
		
			//최대 거리 
			if(sqrDist > lineLength * lineLength)
			{
				//기본 길이로 설정 
				deltaV *= lineLength / Mathf.Sqrt(sqrDist);
				// The squared distance is compared with the squared lineLength, and the scale is
				// lineLength / distance. With lineLength 1.2 and an offset of 2, the scale is 0.6
				// and the new offset is 1.2.
				rigidbody.position = rodEdge.position + deltaV;
				rigidbody.velocity = Vector3.zero;
			}
		}
		else if(nowState == eState.state_Lure
			||nowState == eState.state_Battle)
		{
			rigidbody.angularVelocity = Vector3.zero;
			rigidbody.velocity = Vector3.zero;
			
			//외부 변수의 저장 
			Vector3 myPos = rigidbody.position;
			// The height saved during Lure and Battle is the starting point for the rise in Catch
			// and Result.
			savedLength = myPos.y;	
		}
		else if(nowState == eState.state_Catch || nowState == eState.state_Result)
		{
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			
			// This needs a HingeJoint with a connected body.
			hingeJoint.connectedBody.velocity = Vector3.zero;
			hingeJoint.connectedBody.angularVelocity = Vector3.zero;
			
			Vector3 deltaV = transform.position - rodEdge.position;
			float sqrDist = deltaV.sqrMagnitude;
			
			Vector3 newPos = rigidbody.position;
			
			//낚시줄이 물 속으로 들어갈 경우에 처리 
			if(sqrDist > 0.35f && transform.position.y < -0.9f)
			{	
				// More than about 0.59 from rodEdge and below -0.9, the lure rises 0.04 per
				// physics step and is placed at rodEdge's x and z.
				newPos.y = savedLength + 0.04f;
				savedLength = newPos.y;

				//재조정 
				rigidbody.position = newPos;
				Vector3 v = rigidbody.velocity;
				v.y = 0.0f;
				rigidbody.velocity = v;

				newPos = rodEdge.position;
				
				newPos.y = rigidbody.position.y;
				
				rigidbody.position = newPos;
			}
			else 
			{
				// Otherwise savedLength follows the current height, so the next rise starts from
				// here.
				savedLength = newPos.y;
			} 
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		//날아가는 루어가 충돌을 했을 경우 
		if(bShot)
		{
			EndShot();
		}	
		
		//배틀에서 충돌을 했을 경우
		if(StateManager.Instance().gameState == eState.state_Battle)
		{
			// LureCollision is only set here. Nothing in this class clears it.
			bLureCollision = true;
		}
	}
	
	void EndShot()
	{
		SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.LureFall, false);
		
		bShot = false;
		rigidbody.velocity = Vector3.zero;
		lureObject.rigidbody.velocity = Vector3.zero;
		animation.Stop();
		
		//파티클 
		ParticleManager.Instance().lureFalll.Show();
		ParticleManager.Instance().lureFalll.particleScale(0.5f);
		
		//루어 단계로 
		StateManager.Instance().ChangeState(eState.state_Lure);
	}
	
	public void SetLureObject(GameObject lure)
	{
		lureObject = lure;
	}
	
	
	
	/// <summary>
	/// SetLureObject must be called first. Gravity is off and the collider is a trigger so
	/// OnTriggerEnter can end the flight.
	/// </summary>
	public void Cast()
	{
		bShot = true;
		shotTimer = 0.0f;
		
		lureObject.rigidbody.useGravity = false;
		rigidbody.useGravity = false;
		collider.isTrigger = true;
		
		animation["LureShot"].speed = 1.5f;
		animation.Play();
	}
	
	public void SetCastDistance()
	{
		//거리 설정  
		distance = GameData.Instance().Distance;
	}
	
	public void ResetLurePos()
	{	
		//루어가 적정 사거리에서 벗어난 경우 
		Vector3 deltaV = rigidbody.position - rodEdge.position;
		float sqrDist = deltaV.sqrMagnitude;
	
		//초과 거리 포지션 
		if(sqrDist > lineLength * lineLength)
		{
			deltaV *= lineLength / Mathf.Sqrt(sqrDist);
			rigidbody.position = rodEdge.position + deltaV;
			
			Vector3 v = rigidbody.velocity;
			v.y = 0.0f;
		}

		//낚시줄 리지드 바디& 루어 리지드 바디 정리  
		lureObject.transform.position = rigidbody.position;
		lureObject.rigidbody.position = rigidbody.position;
		lureObject.rigidbody.useGravity = true;
		collider.isTrigger = false;
		
		distance = 0.0f;
		
	}
	
	public void SetLurePosition(int dir, float dirv)
	{
		//낚시대의 끝 부분에서 멀어지지 않음, 
		//이동할 때마다 가속도가 생기므로 이를 0으로 만듦 

		rigidbody.velocity = Vector3.zero;

		//거리 계산 
		float currentDist = GameData.Instance().Distance;
		// distance holds the previous reading and is 0 after ResetLurePos, so SetCastDistance must
		// run first. Going from 20 to 15 scales the offset by 0.75.
		float mul = currentDist / distance;
		
		distance = currentDist;
		
		//루어의 방향 계산 및 좌표 결정 
		Vector3 deltaV = rigidbody.position - rodEdge.position;
		deltaV *= mul;
		Vector3 targetV = rodEdge.position + deltaV;
		targetV.y = rigidbody.position.y;

		//방향 계산 
		if(currentDist > 10 )
		{
			// Sideways steering only applies beyond distance 10.
			if(dir == 1)//right
			{
				targetV.x += dirv;
			}
			else if(dir == 2)//left
			{
				targetV.x -= dirv;
			}
		}
		
		//배 주위 지정 (표층)
		if(GameData.Instance().mapIndex == 0)
		{
			// Maps 0 and 1 cap x at 1.0 and 2.2. Other maps are not capped.
			if(targetV.x > 1.0f) 
			{
				targetV.x = 1.0f;
			}
		}
		else if(GameData.Instance().mapIndex == 1)
		{
			if(targetV.x > 2.2f) 
			{
				targetV.x = 2.2f;
			}
		}
		
		//뒷 배경 끝 지점 
		if(targetV.z < -12)
		{
			targetV.z = -12;
		}
		
		// Height is always forced to -1.2.
		targetV.y = -1.2f;
		
		transform.position = targetV;
	}
}
