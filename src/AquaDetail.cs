/*
 * Drives the detail panel for one aquarium fish. SetDetail stores the slot data, fills labels, the
 * gauge style and the weights, loads the fish model under FishPoint and starts a layer change.
 * SetTimer then runs every frame while m_bCheckTime is set: it maps the current UTC milliseconds
 * to a growth stage from 0 to 4, refreshes the gauge and timers, and redraws the gift buttons
 * through SetGiftBtn only when the stage changes. SetReward, SetLock and SetQuickDone edit the
 * held AquaSlotData in place and redraw. ClosePanel clears the data and model and calls back to
 * AquariumUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AquaDetail : MonoBehaviour
{
	/// <summary>
	/// The loaded fish model's root; DestroyFish removes it before SetDetail loads another, so only
	/// one is held.
	/// </summary>
	private Transform trf_Fish;
	public GameObject FishPoint;

	public UILabel labWeightTxt;
	public UILabel labGrowType;
	public UILabel labQuickDoneTxt;
	public UILabel labDone;
	public UILabel labPriceTxt;

	public GameObject QuickDoneBtn;
	public GameObject DoneBtn;

	public UISprite GaugeBoard;
	public GameObject EnergyIcon;
	public UISprite Gauge;
	public UISprite[] CheckPoint;

	public GameObject[] GiftBox;
	public UILabel labTimer;
	public UISprite FishGrade;
	public UILabel labFishName;

	public GameObject GiftCoin;
	public GameObject GiftBucks;

	public GameObject GiftDeActive;

	public UILabel labWeightBaseValue;
	public UILabel labWeightMaxValue;

	public UILabel labPrice;
	public UILabel labQuickDonePrice;

	public UILabel labWeightTxt_complete;
	public UILabel labWeightValue_complete;

	public GameObject goNotComplete;
	public GameObject goComplete;

	public GameObject[] LockBtn;

	public UILabel labGiftTimer;

	int m_iPosition;

	/// <summary>
	/// Last stage passed to SetGiftBtn; -1 forces the next SetTimer to redraw the gifts, since a
	/// computed stage is always 0 to 4.
	/// </summary>
	int m_iGiftPeriod = 0;

	/// <summary>
	/// True while growth is still running; Update calls SetTimer only then, and SetTimer itself
	/// sets or clears it.
	/// </summary>
	bool m_bCheckTime = false;

	#region Setting

	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// 시간 표기
		if (m_bCheckTime)
		{
			SetTimer();
		}
	}

	/// <summary>
	/// Fills the fixed captions from the localized font tables; both weight captions get the same
	/// entry.
	/// </summary>
	public void SetLocalize()
	{
		labWeightTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank(6);
		labWeightTxt_complete.text = RF2UI_Control.instance().m_UI_SystemFont.GetFishTank(6);

		labDone.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(33);
		labPriceTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(8);
		labQuickDoneTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(3);
	}


	/// <summary>
	/// If Destroy throws, the exception is swallowed and trf_Fish keeps its old reference.
	/// </summary>
	public void DestroyFish()
	{
		if (trf_Fish != null)
		{
			try
			{
				GameObject.Destroy(trf_Fish.gameObject);
				trf_Fish = null;
			}
			catch { }
		}
	}

	AquaSlotData mAquaData;

	/// <summary>
	/// Must run before SetTimer, SetLockBtn or a click handler, since all of them dereference
	/// mAquaData.
	/// </summary>
	public void SetDetail(AquaSlotData aquaData)
	{
		if (mAquaData != null)
		{
			mAquaData = null;
		}

		mAquaData = aquaData;

		labQuickDonePrice.text = AquariumUI.Instance.GetQuickDonePrice(mAquaData.f_grade).ToString();

		m_iPosition = aquaData.position;

		int f_id = aquaData.f_id;

		// A non-negative TempAquaFish replaces the fish id for the loaded model only; the name
		// label still uses mAquaData.f_id.
		if(GlobalData.Instance().TempAquaFish >= 0)
		{
			f_id = GlobalData.Instance().TempAquaFish;
		}

		int iType = mAquaData.f_grow_type;

		float gaugeValue = 0f;

		// Grow type 0 gets the plain gauge and a 1.5 weight multiplier; any other type gets the
		// energy gauge and 2.0.
		if (iType == 0)
		{
			GaugeBoard.spriteName = "aq_base1";
			EnergyIcon.SetActive(false);
			Gauge.spriteName = "aq_gua1";
			gaugeValue = 1.5f;

			labGrowType.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(5);
		}
		else
		{
			GaugeBoard.spriteName = "aq_base0";
			EnergyIcon.SetActive(true);
			Gauge.spriteName = "aq_gua1_sp";
			gaugeValue = 2.0f;

			labGrowType.text = RF2UI_Control.instance().m_UI_SystemFont.GetAqua(6);
		}

		// The SetTimer call below therefore always runs SetGiftBtn, and it must come before
		// SetLockBtn, which reads the stage that SetGiftBtn caches.
		m_iGiftPeriod = -1;

		// 시간, 상태 체크
		SetTimer();

		// Lock 버튼 상태 체크
		SetLockBtn();

		// 아쿠아리움 안에있는 물고기 등급별 이미지(옆에 표기)
		FishGrade.spriteName = GlobalData.Instance().getGradeIconName(mAquaData.f_grade);

		// 물고기 이름
		labFishName.text = RF2UI_Control.instance().m_UI_SystemFont.getFishName(mAquaData.f_id);

		// 무게 (BaseWight)
		labWeightBaseValue.text = mAquaData.f_base_we + " " + RF2UI_Control.instance().m_SourceTextData.GetLbs();


		// 무게 (성장 시 증가 무게)
		float fAfterGrowx = float.Parse(mAquaData.f_base_we, System.Globalization.CultureInfo.InvariantCulture) * gaugeValue;
		// f_base_we is a string and is parsed with the invariant culture, so a value that does not
		// parse throws here.
		labWeightMaxValue.text = string.Format("{0:f2} " + RF2UI_Control.instance().m_SourceTextData.GetLbs(), fAfterGrowx);
		// The complete view shows the grown weight: for example, base "2.50" with type 0 gives
		// 2.50 × 1.5 = 3.75, formatted to two decimals.
		labWeightValue_complete.text = labWeightMaxValue.text;
		
		// 판매 가격
		labPrice.text = mAquaData.f_grow_price.ToString();


		// 아쿠아리움 물고기
		this.gameObject.SetActive(true);

		DestroyFish();

		// Fish_Data 로드
		RawFishData rData = GlobalData.Instance().GetFishLoadPathFromID(f_id);
		

		trf_Fish = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Fish_prefab/", rData.prefabPath).transform;
		// Turns off gravity on the first child's Rigidbody; the prefab must have a first child
		// with that component.
		trf_Fish.GetChild(0).gameObject.GetComponent<Rigidbody>().useGravity = false;
		trf_Fish.transform.parent = FishPoint.transform;

		trf_Fish.localPosition = rData.fishAlbumPosition;
		trf_Fish.localEulerAngles = rData.fishAlbumRotation;
		trf_Fish.localScale = rData.fishAlbumScale;

		trf_Fish.gameObject.SetActive(true);

		StartCoroutine(ChangeLayer());
	}

	/// <summary>
	/// Waits until the end of the frame, then sets the MapFish layer on FishPoint's grandparent and
	/// its children, which include the newly parented fish.
	/// </summary>
	IEnumerator ChangeLayer ()
	{
        yield return new WaitForEndOfFrame();

		NGUITools.SetLayer(FishPoint.transform.parent.parent.gameObject, LayerMask.NameToLayer("MapFish"));
    }

	// 시간 체크
	public void SetTimer()
	{
		// Stages are checked from the latest down: b2_time <= now < b3_time gives 2, and now >=
		// end_time gives 4 whatever the b times are.
		long tempCurTime = GotchaUI.UtcNowMilliseconds;
		int period = 0;
		
		if(tempCurTime >= mAquaData.end_time)
		{
			period = 4;
		}
		else if(tempCurTime >= mAquaData.b3_time)
		{
			period = 3;
		}
		else if(tempCurTime >= mAquaData.b2_time)
		{
			period = 2;
		}
		else if(tempCurTime >= mAquaData.b1_time)
		{
			period = 1;
		}
		else
		{
			period = 0;
		}

		// 보상 형태가 바뀌었을 때만 SetGiftBtn 호출하자!
		if(period != m_iGiftPeriod)
		{
			SetGiftBtn(period);
		}

		// 성장 시간
		long tempValue = mAquaData.end_time - tempCurTime;

		if (tempValue > 0)
		{
			// 남은 시간 / 전체 시간 (주어진 시간은 밀리세컨드)
			float temp = (float)tempValue / (float)(mAquaData.end_time - mAquaData.start_time);
			// The fill is the elapsed fraction: with start 0, end 100000 and now 25000, 75000
			// remains, temp is 0.75, and the gauge fills to 0.25.
			Gauge.fillAmount = 1f - temp;

			// HH:mm (HH가 00이면 mm:ss 표기)
			labTimer.text = GlobalData.Instance().getReminTimeHHMM(mAquaData.end_time + 60000L);

			// The gift countdown targets the next stage time: b1 at stage 0, b2 at stage 1, b3 at
			// stage 2, each passed 60000 ms later to the formatter. SetGiftBtn hides the label
			// from stage 3 on.
			if(labGiftTimer.gameObject.activeSelf)
			{
				if(m_iGiftPeriod == 0)
				{
					labGiftTimer.text = GlobalData.Instance().getReminTimeHHMM(mAquaData.b1_time + 60000L);
				}
				else if(m_iGiftPeriod == 1)
				{
					labGiftTimer.text = GlobalData.Instance().getReminTimeHHMM(mAquaData.b2_time + 60000L);
				}
				else if(m_iGiftPeriod == 2)
				{
					labGiftTimer.text = GlobalData.Instance().getReminTimeHHMM(mAquaData.b3_time + 60000L);
				}
			}

			QuickDoneBtn.SetActive(true);
			DoneBtn.SetActive(false);

			// Keeps Update calling SetTimer until growth ends.
			m_bCheckTime = true;

			goComplete.SetActive(false);
			goNotComplete.SetActive(true);
		}
		else
		{
			// Reached once end_time is not after now, including after SetQuickDone sets end_time
			// to start_time; Done is offered only while f_lock is 0.
			Gauge.fillAmount = 1f;
			labTimer.text = "00:00";
			QuickDoneBtn.SetActive(false);

			DoneBtn.SetActive(mAquaData.f_lock == 0);

			m_bCheckTime = false;

			goComplete.SetActive(true);
			goNotComplete.SetActive(false);
		}
	}
	#endregion

	#region Setting_Btn
	/// <summary>
	/// f_lock 0 shows LockBtn[0] and 1 shows LockBtn[1]; other values leave both as they were. Done
	/// is re-evaluated only at stage 4, because before then SetTimer keeps it hidden.
	/// </summary>
	public void SetLockBtn()
	{
		int fock = mAquaData.f_lock;

		if (fock == 0)
		{
			LockBtn[0].SetActive(true);
			LockBtn[1].SetActive(false);
		}
		else if (fock == 1)
		{
			LockBtn[0].SetActive(false);
			LockBtn[1].SetActive(true);
		}

		// 완료일 때만
		if(m_iGiftPeriod == 4)
		{
			DoneBtn.SetActive(mAquaData.f_lock == 0);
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
		// b_reward is below the stage number. Type 900 shows the coin gift and 901 the bucks gift;
		// any other type leaves the three gift objects as they were.
		if(m_iGiftPeriod == 4)
		{
			GiftCoin.SetActive(false);
			GiftBucks.SetActive(false);
			GiftDeActive.SetActive(true);

			// 보상 다 받았기 때문에 Reward는 이미 다 받았다.
		}
		// 3일 기간인 경우
		else if(m_iGiftPeriod == 3)
		{
			if(mAquaData.b_reward < 3)
			{
				if(mAquaData.b3_type == 900)
				{
					GiftCoin.SetActive(true);
					GiftBucks.SetActive(false);
					GiftDeActive.SetActive(false);
				}
				else if(mAquaData.b3_type == 901)
				{
					GiftCoin.SetActive(false);
					GiftBucks.SetActive(true);
					GiftDeActive.SetActive(false);
				}
				
				currentIndex = 3;
			}
			else
			{
				GiftCoin.SetActive(false);
				GiftBucks.SetActive(false);
				GiftDeActive.SetActive(true);
			}
		}
		// 2일 기간인 경우
		else if(m_iGiftPeriod == 2)
		{
			if(mAquaData.b_reward < 2)
			{
				if(mAquaData.b2_type == 900)
				{
					GiftCoin.SetActive(true);
					GiftBucks.SetActive(false);
					GiftDeActive.SetActive(false);
				}
				else if(mAquaData.b2_type == 901)
				{
					GiftCoin.SetActive(false);
					GiftBucks.SetActive(true);
					GiftDeActive.SetActive(false);
				}
				currentIndex = 2;
			}
			else
			{
				GiftCoin.SetActive(false);
				GiftBucks.SetActive(false);
				GiftDeActive.SetActive(true);
			}
		}
		// 1일 기간인 경우
		else if(m_iGiftPeriod == 1)
		{
			if(mAquaData.b_reward < 1)
			{
				if(mAquaData.b1_type == 900)
				{
					GiftCoin.SetActive(true);
					GiftBucks.SetActive(false);
					GiftDeActive.SetActive(false);
				}
				else if(mAquaData.b1_type == 901)
				{
					GiftCoin.SetActive(false);
					GiftBucks.SetActive(true);
					GiftDeActive.SetActive(false);
				}
				
				currentIndex = 1;
			}
			else
			{
				GiftCoin.SetActive(false);
				GiftBucks.SetActive(false);
				GiftDeActive.SetActive(true);
			}
		}
		else
		{
			GiftCoin.SetActive(false);
			GiftBucks.SetActive(false);
			GiftDeActive.SetActive(true);
		}

		// 남은 시간 표기 유무 (귀차나서 이렇게 함)
		if(m_iGiftPeriod < 3 && currentIndex == 0)
		{
			// The countdown shows only before stage 3 and only with no unclaimed gift, for example
			// at stage 1 with b_reward 1.
			labGiftTimer.gameObject.SetActive(true);
		}
		else
		{
			labGiftTimer.gameObject.SetActive(false);
		}

		// 해당물고기 보상 단계 표시
		for (int i = 0; i < CheckPoint.Length; i++)
		{
			// Only entry currentIndex - 1 is marked, so a currentIndex of 0 marks none; with
			// currentIndex 2, CheckPoint[1] gets aq_gua3.
			if (i == currentIndex - 1)
			{
				CheckPoint[i].spriteName = "aq_gua3";
			}
			else
			{
				CheckPoint[i].spriteName = "aq_gua4";
			}
		}

		// 해당 보상 상자 표시
		for (int i = 0; i < GiftBox.Length; i++)
		{
			if (i == currentIndex - 1)
			{
				GiftBox[i].SetActive(true);
			}
			else
			{
				GiftBox[i].SetActive(false);
			}
		}
	}
	#endregion

	#region set
	public void SetDone()
	{
		// Acts only while the panel is active; otherwise the call is ignored.
		if (this.gameObject.activeSelf)
		{
			ClosePanel();
		}
	}

	public void SetQuickDone()
	{
		if (this.gameObject.activeSelf)
		{
			// Moving end_time back to start_time makes the next SetTimer, run by Update, switch to
			// the finished view.
			mAquaData.end_time = mAquaData.start_time;
		}
	}

	public void SetReward(int rCount)
	{
		if (this.gameObject.activeSelf)
		{
			mAquaData.b_reward = rCount;
			// Forces SetGiftBtn to redraw with the new claim count even though the stage is
			// unchanged.
			m_iGiftPeriod = -1;
			SetTimer();
		}
	}

	public void SetLock(int fLock)
	{
		if (this.gameObject.activeSelf)
		{
			mAquaData.f_lock = fLock;
			SetLockBtn();
		}
	}
	#endregion

	#region Close
	public void ClosePanel()
	{
		// Cleared before the data is dropped so that Update no longer calls SetTimer, which would
		// dereference the null mAquaData.
		m_bCheckTime = false;
		if (mAquaData != null)
		{
			mAquaData = null;
		}
		DestroyFish();

		this.gameObject.SetActive(false);

		AquariumUI.Instance.BackFromDetail();
	}
	#endregion

	public void OnClickDetail(GameObject go)
	{
		// Clicks are dispatched by button object name. Both gift buttons request the same reward;
		// the unlock button sends 1 and the lock button sends 0.
		switch (go.name)
		{
			case "3_DetailBackBtn":
			{
				ClosePanel();
				break;
			}
			case "11_SellBtn":
			{
				AquariumUI.Instance.ClickDone(mAquaData.position);
				break;
			}
			case "11_QuickBtn":
			{
				AquariumUI.Instance.ClickQuickDone(mAquaData.position, mAquaData.f_grade);
				break;
			}
			case "13_Gift_Bucks_btn":
			{
				AquariumUI.Instance.ClickReward(mAquaData.position);
				break;
			}
			case "13_Gift_Coin_btn":
			{
				AquariumUI.Instance.ClickReward(mAquaData.position);
				break;
			}
			case "11_UnLockBtn":
			{
				AquariumUI.Instance.ClickLockSlot(mAquaData.position, 1);
				break;
			}
			case "11_LockBtn":
			{
				AquariumUI.Instance.ClickLockSlot(mAquaData.position, 0);
				break;
			}
		}
	}
}
