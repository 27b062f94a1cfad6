/*
 * Draws one aquarium slot in the list in one of three states: not yet opened with its price,
 * empty, or holding a fish. SetItemInfo stores the slot data, sets the gauge style, lock and gift
 * buttons, places FishPoint and loads a scaled-down fish model. SetTimer then runs each frame
 * while growth lasts, computing the stage from 0 to 4 and redrawing gifts only when the stage
 * changes. Clicks forward the slot position to AquariumUI; SetDone, SetQuickDone, SetReward,
 * SetLock and OpenSlot edit the held data in place and redraw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AquariumItem : MonoBehaviour
{
	public GameObject goFront;
	public GameObject goEmpty;
	public GameObject goNotOpen;
	public GameObject FishPoint;

	bool m_bCheckTime; // 시간 체크
	int m_iGiftPeriod = 0; // 3, 2, 1일 기간
	int m_iPosition; // 위치
	/// <summary>
	/// Fish id used for the model; it may differ from the slot's f_id, as set in SetItemInfo.
	/// </summary>
	int m_iFishID = 0;
	/// <summary>
	/// FishPoint's original local position and scale, captured in Awake so that each SetItemInfo
	/// can undo the id-39 placement.
	/// </summary>
	Vector3 m_vFishPointPos;
	Vector3 m_vFishPointScale;
	
	int m_iGrow_type; // 성장형, 에너지형 타입

	AquaSlotData mAquaSlotData; // 물고기 데이터

	#region InFish
	public GameObject infish_QuickDoneBtn;
	public GameObject infish_DoneBtn;
	public GameObject infish_DetailBtn;
	public UISprite infish_GaugeBoard;
	public GameObject infish_EnergyIcon;
	public UISprite infish_Gauge;
	public UISprite[] infish_CheckPoint;
	public GameObject[] infish_GiftBox;
	public UILabel infish_labTimer;
	public UISprite infish_FishGrade;
	public UILabel infish_labFishName;
	public GameObject infish_GiftCoin;
	public GameObject infish_GiftBucks;
	public GameObject inFish_GiftDeActive;
	public UILabel infish_labDone;
	public UILabel infish_labQuickDoneTxt;
	public UILabel infish_labQuickDoneVaule;
	public UILabel infish_labPrice;
	public GameObject inFish_goGauge;
	public GameObject infish_goComplete;
	public GameObject infish_priceCoinIcon;
	
	public GameObject[] inFish_LockBtn;

	#endregion

	#region Empty
	public UILabel empty_labEmpty;
	#endregion

	#region NoOpen
	public UILabel noopen_labAdd;
	public UILabel noopne_labPrice;
	#endregion

	/// <summary>
	/// The layer change is started once per item for the empty and not-opened states; each loaded fish starts it again.
	/// </summary>
	bool bIsChangeLayer;

	/// <summary>
	/// Caches the FishPoint placement before any fish is shown and sets the fixed captions.
	/// </summary>
	void Awake()
	{
		m_vFishPointPos = FishPoint.transform.localPosition;
		m_vFishPointScale = FishPoint.transform.localScale;
		infish_labDone.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(33);
		empty_labEmpty.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(2);
		noopen_labAdd.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(4);
		infish_labQuickDoneTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(3);
	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update ()
	{
		// 시간 표기
		if (m_bCheckTime)
		{
			SetTimer();
		}
	}
	void OnEnable ()
	{

	}


	#region On/Off
	// 아쿠아리움 슬롯 구매 하기 전 상태
	public void SetItemNoOpen (int position)
	{
		// Cleared first so Update stops calling SetTimer for a slot with no growing fish.
		m_bCheckTime = false;

		GotchaResultUI.ClearChild(FishPoint.transform);

		m_iPosition = position;

		goFront.SetActive(false);
		goEmpty.SetActive(false);
		goNotOpen.SetActive(true);

		// Price of opening this position, fetched from AquariumUI.
		noopne_labPrice.text = AquariumUI.Instance.GetOpenPrice(m_iPosition).ToString();

		// Unity cannot start a coroutine on an inactive object, so the layer change starts only
		// when the item is active, and bIsChangeLayer limits it to once.
		if(this.gameObject.activeSelf && !bIsChangeLayer)
		{
			bIsChangeLayer = true;
			StartCoroutine(ChangeLayer());
		}
	}

	// 아쿠아리움 슬롯만 있고 물고기는 없는 상태
	public void SetItemEmpty (int position)
	{
		// Cleared before mAquaSlotData is nulled so Update cannot call SetTimer on null data.
		m_bCheckTime = false;
		GotchaResultUI.ClearChild(FishPoint.transform);
        mAquaSlotData = null;
		m_iPosition = position;

		goFront.SetActive(false);
		goEmpty.SetActive(true);
		goNotOpen.SetActive(false);

		if(this.gameObject.activeSelf && !bIsChangeLayer)
		{
			bIsChangeLayer = true;
			StartCoroutine(ChangeLayer());
		}
	}

	// 아쿠아리움 물고기 표시는 곳
	public void SetItemInfo (AquaSlotData aquaData)
	{
		GotchaResultUI.ClearChild(FishPoint.transform);
        
        mAquaSlotData = aquaData;

		infish_labQuickDoneVaule.text = AquariumUI.Instance.GetQuickDonePrice(mAquaSlotData.f_grade).ToString();

		m_iPosition = mAquaSlotData.position;

		goFront.SetActive(true);
		goEmpty.SetActive(false);
		goNotOpen.SetActive(false);


		
		m_iFishID = mAquaSlotData.f_id;

		// A non-negative TempAquaFish replaces the fish id for the model only; the name label
		// below still uses f_id.
		if(GlobalData.Instance().TempAquaFish >= 0)
		{
			m_iFishID = GlobalData.Instance().TempAquaFish;
		}
		

		m_iGrow_type = mAquaSlotData.f_grow_type;

		// Grow type 0 uses the plain gauge; any other value uses the energy gauge.
		if (m_iGrow_type == 0)
		{
			infish_GaugeBoard.spriteName = "aq_base1";
			infish_EnergyIcon.SetActive(false);
			infish_Gauge.spriteName = "aq_gua1";
		}
		else
		{
			infish_GaugeBoard.spriteName = "aq_base0";
			infish_EnergyIcon.SetActive(true);
			infish_Gauge.spriteName = "aq_gua1_sp";
		}


		// No computed stage is -1, so SetTimer below always runs SetGiftBtn; SetLockBtn must
		// follow it because it reads the cached stage.
		m_iGiftPeriod = -1;

		// 시간, 상태 체크
		SetTimer();

		// Lock 버튼 상태 체크
		SetLockBtn();

		// 아쿠아리움 안에있는 물고기 등급별 이미지(옆에 표기)
		infish_FishGrade.spriteName = GlobalData.Instance().getGradeIconName(mAquaSlotData.f_grade);

		// 물고기 이름
		infish_labFishName.text = RF2UI_Control.instance().m_UI_SystemFont.getFishName(mAquaSlotData.f_id);

		// 판매 가격
		infish_labPrice.text = mAquaSlotData.f_grow_price.ToString();


		// Fish id 39 moves FishPoint and rescales it; other fish use the original placement.
		FishPoint.transform.localPosition = m_vFishPointPos;
		FishPoint.transform.localScale = m_vFishPointScale;
		if(m_iFishID == 39)
		{
			Vector3 vPos = FishPoint.transform.localPosition;
			vPos.x = -82f;
			vPos.y = 55f;

			FishPoint.transform.localPosition = vPos;

			FishPoint.transform.localScale = new Vector3(160f, 160f, 160f);
		}

		// Fish_Data 로드
		RawFishData rData = GlobalData.Instance().GetFishLoadPathFromID(m_iFishID);

		// The model is added under FishPoint after its placement is reset, so it takes on the
		// id-39 offset and scale when they apply.
		loadFish (rData);
        
        if(this.gameObject.activeSelf)
        {
			bIsChangeLayer = true;
			StartCoroutine(ChangeLayer());
        }
	}

	// 시간 체크
	public void SetTimer()
	{
		// Stages are checked from the latest time down: now at or past end_time gives 4, while now
		// between b1_time and b2_time gives 1.
		long tempCurTime = GotchaUI.UtcNowMilliseconds;
		int tempPeriod = 0;
		
		if(tempCurTime >= mAquaSlotData.end_time)
		{
			tempPeriod = 4;
		}
		else if(tempCurTime >= mAquaSlotData.b3_time)
		{
			tempPeriod = 3;
		}
		else if(tempCurTime >= mAquaSlotData.b2_time)
		{
			tempPeriod = 2;
		}
		else if(tempCurTime >= mAquaSlotData.b1_time)
		{
			tempPeriod = 1;
		}
		else
		{
			tempPeriod = 0;
		}

		// 보상 형태가 바뀌었을 때만 SetGiftBtn 호출하자!
		if(tempPeriod != m_iGiftPeriod)
		{
			SetGiftBtn(tempPeriod);
		}

		// 성장 시간
		long tempValue = mAquaSlotData.end_time - tempCurTime;

		// While growing, the gauge group shows and the complete marker hides; the fill is the
		// elapsed share, so 30 of 120 minutes gone gives 0.25.
		if (tempValue > 0)
		{
			inFish_goGauge.SetActive(true);
			infish_goComplete.SetActive(false);
		
			// 남은 시간 / 전체 시간 (주어진 시간은 밀리세컨드)
			float temp = (float)tempValue / (float)(mAquaSlotData.end_time - mAquaSlotData.start_time);
			infish_Gauge.fillAmount = 1f - temp;

			// HH:mm (HH가 00이면 mm:ss 표기)
			infish_labTimer.text = GlobalData.Instance().getReminTimeHHMM(mAquaSlotData.end_time + 60000L);

			infish_QuickDoneBtn.SetActive(true);
			infish_DoneBtn.SetActive(false);

			m_bCheckTime = true;
		}
		else
		{
			// Finished, including after SetQuickDone: Done appears only for an unlocked fish, and
			// clearing m_bCheckTime stops the per-frame updates.
			inFish_goGauge.SetActive(false);
			infish_goComplete.SetActive(true);

			infish_Gauge.fillAmount = 1f;
			infish_labTimer.text = "00:00";
			infish_QuickDoneBtn.SetActive(false);

			infish_DoneBtn.SetActive(mAquaSlotData.f_lock == 0);

			m_bCheckTime = false;
		}
	}
	#endregion

	#region Setting_Btn

	/// <summary>
	/// f_lock 0 shows inFish_LockBtn[0] and 1 shows inFish_LockBtn[1]; other values change neither.
	/// Done is re-checked only at stage 4, because SetTimer keeps it hidden earlier.
	/// </summary>
	public void SetLockBtn()
	{
		int fock = mAquaSlotData.f_lock;
		// 잠기지 않음
		if (fock  == 0)
		{
			inFish_LockBtn[0].SetActive(true);
			inFish_LockBtn[1].SetActive(false);
		}
		// 잠김
		else if (fock == 1)
		{
			inFish_LockBtn[0].SetActive(false);
			inFish_LockBtn[1].SetActive(true);
		}

		if(m_iGiftPeriod == 4)
		{
			infish_DoneBtn.SetActive(mAquaSlotData.f_lock == 0);
		}
	}

	// Gift Box 표기
	public void SetGiftBtn(int period)
	{
		// 받은 보상 갯수
		int currentIndex = 0;
		
		// 현재 기간 체크 입력 캐싱
		m_iGiftPeriod = period;

		// currentIndex becomes the stage number only when that stage's gift is unclaimed, meaning
		// b_reward is below it. Type 900 shows the coin gift and 901 the bucks gift; any other
		// type leaves the gift objects as they were.
		if(m_iGiftPeriod == 4)
		{
			infish_GiftCoin.SetActive(false);
			infish_GiftBucks.SetActive(false);
			inFish_GiftDeActive.SetActive(true);

			// 보상 다 받았기 때문에 Reward는 이미 다 받았다.
		}
		// 3일 기간인 경우
		else if(m_iGiftPeriod == 3)
		{
			if(mAquaSlotData.b_reward < 3)
			{
				if(mAquaSlotData.b3_type == 900)
				{
					infish_GiftCoin.SetActive(true);
					infish_GiftBucks.SetActive(false);
					inFish_GiftDeActive.SetActive(false);
				}
				else if(mAquaSlotData.b3_type == 901)
				{
					infish_GiftCoin.SetActive(false);
					infish_GiftBucks.SetActive(true);
					inFish_GiftDeActive.SetActive(false);
				}
				
				currentIndex = 3;
			}
			else
			{
				infish_GiftCoin.SetActive(false);
				infish_GiftBucks.SetActive(false);
				inFish_GiftDeActive.SetActive(true);
			}
		}
		// 2일 기간인 경우
		else if(m_iGiftPeriod == 2)
		{
			if(mAquaSlotData.b_reward < 2)
			{
				if(mAquaSlotData.b2_type == 900)
				{
					infish_GiftCoin.SetActive(true);
					infish_GiftBucks.SetActive(false);
					inFish_GiftDeActive.SetActive(false);
				}
				else if(mAquaSlotData.b2_type == 901)
				{
					infish_GiftCoin.SetActive(false);
					infish_GiftBucks.SetActive(true);
					inFish_GiftDeActive.SetActive(false);
				}

				currentIndex = 2;
			}
			else
			{
				infish_GiftCoin.SetActive(false);
				infish_GiftBucks.SetActive(false);
				inFish_GiftDeActive.SetActive(true);
			}			
		}
		// 1일 기간인 경우
		else if(m_iGiftPeriod == 1)
		{
			if(mAquaSlotData.b_reward < 1)
			{
				if(mAquaSlotData.b1_type == 900)
				{
					infish_GiftCoin.SetActive(true);
					infish_GiftBucks.SetActive(false);
					inFish_GiftDeActive.SetActive(false);
				}
				else if(mAquaSlotData.b1_type == 901)
				{
					infish_GiftCoin.SetActive(false);
					infish_GiftBucks.SetActive(true);
					inFish_GiftDeActive.SetActive(false);
				}

				currentIndex = 1;
			}
			else
			{
				infish_GiftCoin.SetActive(false);
				infish_GiftBucks.SetActive(false);
				inFish_GiftDeActive.SetActive(true);
			}
		}
		else
		{
			infish_GiftCoin.SetActive(false);
			infish_GiftBucks.SetActive(false);
			inFish_GiftDeActive.SetActive(true);
		}

		// 해당물고기 보상 단계 표시
		for (int i = 0; i < infish_CheckPoint.Length; i++)
		{
			// Only entry currentIndex - 1 is marked, so with no unclaimed gift every checkpoint
			// stays unmarked and every box stays hidden.
			if (i == currentIndex - 1)
			{
				infish_CheckPoint[i].spriteName = "aq_gua3";
			}
			else
			{
				infish_CheckPoint[i].spriteName = "aq_gua4";
			}
		}

		// 해당 보상 상자 표시
		for (int i = 0; i < infish_GiftBox.Length; i++)
		{
			if (i == currentIndex - 1)
			{
				infish_GiftBox[i].SetActive(true);
			}
			else
			{
				infish_GiftBox[i].SetActive(false);
			}
		}
	}
	#endregion


	/// <summary>
	/// Loads the model from the asset bundle and parents it to FishPoint; the album scale is
	/// reduced to 60%, so (1,1,1) becomes (0.6,0.6,0.6).
	/// </summary>
	public void loadFish(RawFishData fishData)
	{
		Transform fish = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Fish_prefab/", fishData.prefabPath).transform; // 물고기 생성
		// Needs a Rigidbody on the prefab's first child; its gravity is turned off.
		fish.GetChild(0).gameObject.GetComponent<Rigidbody>().useGravity = false;
		fish.transform.parent = FishPoint.transform;

		fish.localPosition = fishData.fishAlbumPosition;
		fish.localEulerAngles = fishData.fishAlbumRotation;
		Vector3 temp = fishData.fishAlbumScale;
		temp *= 0.6f;
		fish.localScale = temp;

		// Needs a FishMaterial component on the root; material type 0 is applied.
		fish.gameObject.GetComponent<FishMaterial>().SetMatrialType(0);

		fish.gameObject.SetActive(true);
	}
	#region set
	/// <summary>
	/// A positive coin amount plays a coin effect from the price icon and empties the slot one
	/// second later; zero or less empties it at once.
	/// </summary>
	public void SetDone (int tempCoin)
	{
		if(tempCoin > 0)
		{
			GameObject go = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/", "VFX_GetCoinEff");
			// The effect is parented beside the shared reward-coin effect and reset to its
			// parent's origin and unit scale.
			go.transform.parent = RF2UI_Control.instance().VFX_GetReward_Coin.transform.parent;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.GetComponent<VFX_GetCoin>().ShowEffect(infish_priceCoinIcon.transform.position, tempCoin);
			
			// The delayed empty runs on this item, so deactivating the item before the second
			// passes stops the coroutine and leaves the fish shown.
			StartCoroutine(WaitEmapty());
		}
		else
		{
			SetItemEmpty(m_iPosition);
		}
	}

	IEnumerator WaitEmapty ()
	{
		yield return new WaitForSeconds(1f);

		SetItemEmpty(m_iPosition);
	}

	// 퀵 완료 시
	public void SetQuickDone()
	{
		// Moving end_time back to start_time makes the next SetTimer show the finished state.
		mAquaSlotData.end_time = mAquaSlotData.start_time;
	}

	// 성장 보상 받기 버튼 클릭 시
	public void SetReward(int rCount)
	{
		mAquaSlotData.b_reward = rCount;
		// Forces SetGiftBtn to redraw with the new claim count even when the stage is unchanged.
		m_iGiftPeriod = -1;
		SetTimer();
	}

	// 물고기 열쇠 이모티콘 버튼 클릭시
	public void SetLock (int fLock)
	{
		mAquaSlotData.f_lock = fLock;
		SetLockBtn();
	}

	/// <summary>
	/// Shows the slot as empty at the stored position.
	/// </summary>
	public void OpenSlot ()
	{
		// 빈 슬롯으로 보이게... (2,FishAdopt으로 변환방법은 생각안함)
		SetItemEmpty(m_iPosition);
	}
	#endregion

	/// <summary>
	/// Waits until the end of the frame, then applies the MapFish layer to this item and all its
	/// children.
	/// </summary>
	IEnumerator ChangeLayer ()
	{
        yield return new WaitForEndOfFrame();

		NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("MapFish"));
    }


	#region Click_Event
	public void OnClickBtn (GameObject go)
	{
		// Dispatch is by button object name. Both gift buttons claim the same reward, unlock sends
		// 1 and lock sends 0, and add-slot passes false.
		switch (go.name)
		{
		// 슬롯 추가
		case "11_AddSlotBtn":
		{
			AquariumUI.Instance.ClickOpenSlot(m_iPosition, false);
			break;
		}
		// 물고기 Detail
		case "11_DetailBtn":
		{
			AquariumUI.Instance.ClickDetail(m_iPosition);
			break;
		}
		
		// 물고기 완료
		case "11_DoneBtn":
		{
			AquariumUI.Instance.ClickDone(m_iPosition);
			break;
		}
		// 물고기 퀵 완료
		case "11_QuickBtn":
		{
			AquariumUI.Instance.ClickQuickDone(m_iPosition, mAquaSlotData.f_grade);
			break;
		}

		// 보상 버튼 bucks
		case "13_Gift_Bucks_btn":
		{
			AquariumUI.Instance.ClickReward(m_iPosition);
			break;
		}
		// 보상 버튼 coin
		case "13_Gift_Coin_btn":
		{
			AquariumUI.Instance.ClickReward(m_iPosition);
			break;
		}

		// unLock
		case "11_UnLockBtn":
			{
				AquariumUI.Instance.ClickLockSlot(m_iPosition, 1);
				break;
			}
		// Lock
		case "11_LockBtn":
			{
				AquariumUI.Instance.ClickLockSlot(m_iPosition, 0);
				break;
			}
		}
	}
	#endregion
}
