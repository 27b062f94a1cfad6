/*
 * Routes the general popup's yes/no button presses to the action for the current popup kind. It
 * then runs short coroutines that play a spend or reward effect, close the popup and copy the
 * player's temporary coin and bucks values into the real ones. SetPopup_KeyPressEvent reads state
 * that must be stored before it runs: m_iGeneral_kind, m_ibucks_sIndex, m_iPopupComplete and the
 * purchase flags. ClickEquipmentButton and ClickMapOpen store that state and then simulate a
 * positive press. The same class also drives the pause popup, the quest window and the reward
 * popup; the pause update reacts to end flags that the press handler or a coroutine sets.
 */
using System.Collections;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public partial class RF2UI_Popup_Control : MonoBehaviour
{
	/// <summary>
	/// Handles a button press on the general popup. The positive buttons set isYes to true and the
	/// negative buttons set it to false. Any other button name leaves isYes false and sets no
	/// result. The pressed name is only used to choose isYes; after that, routing is by
	/// m_ibucks_sIndex first, then m_iGeneral_kind.
	/// </summary>
	public void SetPopup_KeyPressEvent(string name)
	{
		// Starts false, so an unlisted button name takes the negative path through every routing
		// step below.
		bool isYes = false;
		switch (name)
		{
		case "2_negative_btn":
		case "4_Never_btn":
		case "4_Remind_btn":
			this.bBucksSync = false;
			isYes = false;
			// Result 2 marks a negative answer on the popup manager, and 1 below marks a positive
			// one; either is written only while the manager is enabled.
			if (this.mPopupManager.Enabled)
			{
				this.mPopupManager.result = 2;
			}
			break;
		case "2_positive_btn":
		case "3_positive_btn_ok":
		case "4_Rate_btn":
			isYes = true;
			if (this.mPopupManager.Enabled)
			{
				this.mPopupManager.result = 1;
			}
			// Disabling this collider after a positive press stops the same button from
			// registering again while the answer is handled.
			if (Popup_General_Panel.btn_grp[1].activeSelf)
			{
				Popup_General_Panel.btn_grp[1].GetComponent<BoxCollider>().enabled = false;
			}
			break;
		}
		// Bucks-sync indices of 1000000 or more are checked before any general kind, so
		// m_iGeneral_kind is ignored for them. ClickEquipmentButton stores such kinds here.
		if (this.m_ibucks_sIndex >= 1000000)
		{
			this.OnClickBucksYesNo(isYes);
			return;
		}
		if (this.m_iGeneral_kind == 10126 || this.m_iGeneral_kind == 10127)
		{
			Popup_General_Panel.Root.SetActive(false);
			this.Popup_Account.GetComponent<AccountMgr>().OnPopupYes(isYes);
			return;
		}
		if (this.m_iGeneral_kind == 10129 || this.m_iGeneral_kind == 10130)
		{
			Popup_General_Panel.Root.SetActive(false);
			RF2UI_Control.instance().FishTank_grp.goToAqua.GetComponent<FishTankToAquaPanel>().OnClickPoup(isYes);
			return;
		}
		// Positive path. Cases that return skip the completion, equipment-reporting and
		// result-forwarding steps below. Cases that break fall through to those steps.
		if (isYes)
		{
			switch (this.m_iGeneral_kind)
			{
			case 10102:
			case 10103:
			case 10104:
			case 10105:
				RF2UI_Control.instance().facebook_json.Equip_change(ShopInvenMgr.Instance.buy_info_type, ShopInvenMgr.Instance.buy_info_rIndex);
				break;
			case 10101:
			{
				// The map is marked open in the normal or the extra table, depending on the mode
				// of m_iOpenMapIndex. CheckMapOpen then picks the next map to announce. A result
				// of -1 means none is left, so popup 99 is shown instead of another 10101.
				int mapID = GlobalData.Instance().GetMapIDNoneMode(this.m_iOpenMapIndex);
				bool isDayMode = GlobalData.Instance().IsDayMode(this.m_iOpenMapIndex);
				if (isDayMode)
				{
					Player.Instance().MapOpenState_Normal[mapID] = 1;
				}
				else
				{
					Player.Instance().MapOpenState_Ex[mapID] = 1;
				}
				this.m_iOpenMapIndex = RF2UI_Control.instance().CheckMapOpen();
				if (this.m_iOpenMapIndex == -1)
				{
					this.ShowGeneralPopup(99, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				else
				{
					this.ShowGeneralPopup(10101, RF2UI_Popup_Control.PopupType.PB_OK);
				}
				return;
			}
			case 99:
				RF2UI_Control.instance().rankQuest_Mamanger.QuestCheck_Type1(Player.Instance().Rank);
				MonoSingleton<NowPlay>.Instance.CheckNowPlayMission(3);
				break;
			case 92:
				// The quest window closes first. In battle, an empty fish tank goes straight to
				// map select (step 2); otherwise the sell-fish screen opens (step 1).
				// bGuideQuest_SellFish_Step records which branch ran.
				Popup_General_Panel.Root.SetActive(false);
				this.CheckBackKeyQuest_030();
				if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle)
				{
					if (Player.Instance().FishTanks.GetFishCount() == 0)
					{
						this.bGuideQuest_SellFish_Step = 2;
						GameMain.Instance().ChangeScene(GameMain.SceneNum.MapSelect);
					}
					else
					{
						this.bGuideQuest_SellFish_Step = 1;
						this.ShowSellFish(0);
					}
				}
				else if (GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect)
				{
					this.goQuestMap();
				}
				return;
			case 1:
				break;
			case 29:
				Popup_General_Panel.Root.SetActive(false);
				return;
			case 4:
				// After a failed battle the fail-specific recharge screen opens. Otherwise the
				// bucks recharge screen opens and bLack_Bucks is set, which kinds 40 and 10106
				// read below.
				if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle && StateManager.Instance().gameState == eState.state_Failed)
				{
					RF2UI_Control.instance().ShowRechargeFromFail();
				}
				else
				{
					RF2UI_Control.instance().ShowRechargeBucks();
					this.bLack_Bucks = true;
				}
				break;
			case 28:
			case 9:
			case 12:
				// Kind 12 shares this case but skips the inventory check. For 28 and 9, the
				// inventory opens at index 0 when the selected rod has no duration left, otherwise
				// at index 1 when the line has none.
				if (this.m_iGeneral_kind != 12)
				{
					if (this.mPlayer.GetSelectRodData().CurDuration == 0f)
					{
						ShopInvenMgr.Instance.ShowMyInven(0);
					}
					else if (this.mPlayer.GetSelectLineData().CurDuration == 0f)
					{
						ShopInvenMgr.Instance.ShowMyInven(1);
					}
				}
				break;
			case 31:
			case 81:
			case 85:
				Application.Quit();
				break;
			case 69:
				this.pause_end_destory_lure = true;
				break;
			case 18:
				// These kinds only store an m_iPopupState value. The completion step below then
				// closes the popup in every case.
				this.m_iPopupState = 2;
				break;
			case 75:
				this.m_iPopupState = 3;
				break;
			case 77:
				this.m_iPopupState = 5;
				break;
			case 78:
				this.m_iPopupState = 6;
				break;
			case 38:
				this.m_iPopupState = 4;
				// Kind 38 also opens store page 2 when the raw game state is 0.
				if ((int)StateManager.Instance().gameState == 0)
				{
					RF2UI_Control.instance().ShowStore(2);
				}
				break;
			case 20:
				BattleUI.Instance().BackToHarbo();
				break;
			case 23:
				Application.Quit();
				break;
			case 25:
				Application.OpenURL("market://details?id=com.example.fishinggame");
				return;
			case 27:
				RF2UI_Control.instance().ShowRechargeCoin();
				this.bLack_Coins = true;
				break;
			case 71:
				RF2UI_Control.instance().ShowRechargeEnergy();
				break;
			case 10106:
			case 40:
				// The recharge window closes only when both the recharge and shop screens are open
				// and kind 4 or 27 set a lack flag.
				if (RechargePurchase.Instance.IsActive && ShopInvenMgr.Instance.IsActive)
				{
					if (this.bLack_Bucks || this.bLack_Coins)
					{
						RF2UI_Control.instance().RechargeClose(1);
					}
				}
				break;
			case 46:
				Popup_General_Panel.Root.SetActive(false);
				ShopInvenMgr.Instance.CloseAll();
				// Queues a quest-list entry instead of opening it now, and returns before the
				// completion step.
				this.showQuestList.Add(new Class_QuestShowLIst(1, 0, 0));
				return;
			case 48:
				this.ShowSellFish(0);
				break;
			case 59:
				break;
			case 70:
				Support.LoginFacebookInGame();
				break;
			case 10107:
			case 10108:
				Popup_General_Panel.Root.SetActive(false);
				this.ShowFishTankUpgrade(0);
				return;
			case 10109:
				Popup_General_Panel.Root.SetActive(false);
				return;
			}
			// An m_iPopupComplete of 0 means no event completion is pending. The branches below
			// either close the popup at once or leave it open for a spend or reward effect
			// coroutine that closes it later.
			if (this.m_iPopupComplete == 0)
			{
				if (this.m_iGeneral_kind == 40 || this.m_iGeneral_kind == 10106)
				{
					// Priority order is equipment purchase, then a pending reward effect, then
					// bucks, then coins. The flag that was used is reset so the next popup starts
					// clear; m_iEuqip_buy_kind is reset by the coroutine.
					if (this.m_iEuqip_buy_kind >= 0)
					{
						Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = false;
						// A buy type of 0 plays the coin effect and 1 the bucks effect. Any other
						// value plays no effect, but the coroutine still closes the popup.
						switch (this.m_iEquip_buy_type)
						{
						case 0:
							this.spendCoins.ShowSpendEneryg(this.PopupOkPos);
							break;
						case 1:
							this.spendBucks.ShowSpendEneryg(this.PopupOkPos);
							break;
						}
						base.StartCoroutine(this.VFX_BtnEquipBuy_OK());
					}
					else if (this.m_iBuyGet_effect_kind >= 0)
					{
						Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = false;
						switch (this.m_iBuyGet_effect_kind)
						{
						case 0:
							RF2UI_Control.instance().VFX_GetReward_Bucks.ShowEffect(this.PopupOkPos);
							break;
						case 1:
							RF2UI_Control.instance().VFX_GetReward_Coin.ShowEffect(this.PopupOkPos);
							break;
						case 2:
							RF2UI_Control.instance().VFX_GetReward_Energy.ShowEffect(this.PopupOkPos);
							break;
						}
						this.m_iBuyGet_effect_kind = -1;
						base.StartCoroutine(this.VFX_BtnEquipBuy_OK_GetReward());
					}
					else if (this.isBuyBucks)
					{
						Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = false;
						this.spendBucks.ShowSpendEneryg(this.PopupOkPos);
						base.StartCoroutine(this.VFX_BtnEquipBuy_OK());
						this.isBuyBucks = false;
					}
					else if (this.isBuyConis)
					{
						Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = false;
						this.spendCoins.ShowSpendEneryg(this.PopupOkPos);
						base.StartCoroutine(this.VFX_BtnEquipBuy_OK());
						this.isBuyConis = false;
					}
					else
					{
						Popup_General_Panel.Root.SetActive(false);
					}
				}
				else if (this.m_iGeneral_kind == 3 || this.m_iGeneral_kind == 7 || this.m_iGeneral_kind == 90 || this.m_iGeneral_kind == 91)
				{
					if (this.isBuyBucks)
					{
						Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = false;
						this.spendBucks.ShowSpendEneryg(this.PopupOkPos);
						base.StartCoroutine(this.VFX_BtnEquipBuy_OK());
						this.isBuyBucks = false;
					}
					else if (this.isBuyConis)
					{
						Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = false;
						this.spendCoins.ShowSpendEneryg(this.PopupOkPos);
						base.StartCoroutine(this.VFX_BtnEquipBuy_OK());
						this.isBuyConis = false;
					}
					else
					{
						Popup_General_Panel.Root.SetActive(false);
					}
				}
				else if (this.m_iGeneral_kind == 72 || this.m_iGeneral_kind == 73 || this.m_iGeneral_kind == 74)
				{
					Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = false;
					switch (this.m_iGeneral_kind)
					{
					case 72:
						RF2UI_Control.instance().VFX_GetReward_Coin.ShowEffect(this.PopupOkPos);
						break;
					case 73:
						RF2UI_Control.instance().VFX_GetReward_Bucks.ShowEffect(this.PopupOkPos);
						break;
					case 74:
						RF2UI_Control.instance().VFX_GetReward_Energy.ShowEffect(this.PopupOkPos);
						break;
					}
					base.StartCoroutine(this.VFX_BtnEquipBuy_OK_GetReward());
				}
				else if (this.m_iGeneral_kind == 88)
				{
					Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = false;
					// Mail reward. -1 means no item, so the popup just closes.
					if (this.m_iInbox_Mail_RewardItemType == -1)
					{
						Popup_General_Panel.Root.SetActive(false);
					}
					else
					{
						// The temporary coin and bucks values are first set to the current totals.
						// The later ChangeTempPlayerCoinsBucks call then applies only what this
						// reward adds.
						this.mPlayer.GetTempCoins = (int)this.mPlayer.Coins;
						this.mPlayer.GetTempBucks = (int)this.mPlayer.Bucks;
						switch (this.m_iInbox_Mail_RewardItemType)
						{
						case 408:
							this.mPlayer.AddItem(408, this.m_iInbox_Mail_RewardItmeCount);
							Popup_General_Panel.Root.SetActive(false);
							break;
						case 409:
							this.mPlayer.AddItem(409, this.m_iInbox_Mail_RewardItmeCount);
							Popup_General_Panel.Root.SetActive(false);
							break;
						case 410:
							this.mPlayer.AddItem(410, this.m_iInbox_Mail_RewardItmeCount);
							Popup_General_Panel.Root.SetActive(false);
							break;
						case 417:
							// The ObscuredInt is unwrapped to int for the addition and wrapped
							// again on assignment.
							this.mPlayer.QuickItemCount417 = (ObscuredInt)((int)this.mPlayer.QuickItemCount417 + this.m_iInbox_Mail_RewardItmeCount);
							Popup_General_Panel.Root.SetActive(false);
							break;
						case 418:
							this.mPlayer.QuickItemCount418 = (ObscuredInt)((int)this.mPlayer.QuickItemCount418 + this.m_iInbox_Mail_RewardItmeCount);
							Popup_General_Panel.Root.SetActive(false);
							break;
						case 903:
						{
							int val = Player.Instance().FriendPoint + this.m_iInbox_Mail_RewardItmeCount;
							RF2UI_Control.instance().facebook_json.mFriendEvent.SetFriendship_Point(val);
							Popup_General_Panel.Root.SetActive(false);
							break;
						}
						case 900:
							// Coins are not changed here; the coroutine commits the temporary
							// value after the effect. Example: coins 500 and a reward of 100 give
							// a temporary value of 600, and Coins becomes 600 after 1.5 s.
							this.mPlayer.GetTempCoins = (int)this.mPlayer.Coins + this.m_iInbox_Mail_RewardItmeCount;
							RF2UI_Control.instance().VFX_GetReward_Coin.ShowEffect(this.PopupOkPos);
							base.StartCoroutine(this.VFX_BtnEquipBuy_OK_GetReward());
							break;
						case 901:
							this.mPlayer.GetTempBucks = (int)this.mPlayer.Bucks + this.m_iInbox_Mail_RewardItmeCount;
							RF2UI_Control.instance().VFX_GetReward_Bucks.ShowEffect(this.PopupOkPos);
							base.StartCoroutine(this.VFX_BtnEquipBuy_OK_GetReward());
							break;
						case 902:
							// Energy is added at once, unlike coins and bucks, which wait for the
							// coroutine.
							this.mPlayer.Energy = (ObscuredInt)((int)this.mPlayer.Energy + this.m_iInbox_Mail_RewardItmeCount);
							RF2UI_Control.instance().VFX_GetReward_Energy.ShowEffect(this.PopupOkPos);
							base.StartCoroutine(this.VFX_BtnEquipBuy_OK_GetReward());
							break;
						case 419:
							RF2UI_Control.instance().facebook_json.SetSyncMembership();
							Popup_General_Panel.Root.SetActive(false);
							break;
						}
					}
				}
				else if (this.m_iGeneral_kind == 10120)
				{
					RF2UI_Control.instance().facebook_json.SetSyncMembership();
					Popup_General_Panel.Root.SetActive(false);
				}
				else if (this.m_iGeneral_kind == 10100)
				{
					// Equipment kinds are cleared before the coroutine starts. When kind 10100
					// completes, the coroutine sets m_iPopupState to 6.
					this.spendBucks.ShowSpendEneryg(this.PopupOkPos);
					this.m_iEquip_kind = -1;
					this.m_iEuqip_buy_kind = -1;
					base.StartCoroutine(this.VFX_BtnEquipBuy_OK());
				}
				else if (this.m_iGeneral_kind == 10122)
				{
					DailyAlbum.Instance.RenewBucks();
					Popup_General_Panel.Root.SetActive(false);
				}
				else
				{
					Popup_General_Panel.Root.SetActive(false);
				}
			}
			else
			{
				// A completion is pending. Kinds 12 and 36 keep the panel visible and play the
				// coin effect for values 1 and 3 or the bucks effect for 2 and 4. VFX_BtnEvent_OK
				// then closes the panel and clears the completion. Other kinds hide the scale
				// panel and close the root.
				if (this.m_iGeneral_kind != 12 && this.m_iGeneral_kind != 36)
				{
					Popup_General_Panel.Tween_scale_panel.gameObject.SetActive(false);
				}
				if (this.m_iGeneral_kind == 12 || this.m_iGeneral_kind == 36)
				{
					if (!Popup_General_Panel.Root.activeSelf)
					{
						Popup_General_Panel.Root.SetActive(true);
					}
					Popup_General_Panel.btn_grp[2].GetComponent<BoxCollider>().enabled = false;
					switch (this.m_iPopupComplete)
					{
					case 1:
					case 3:
						this.spendCoins.ShowSpendEneryg(this.PopupOkPos);
						break;
					case 2:
					case 4:
						this.spendBucks.ShowSpendEneryg(this.PopupOkPos);
						break;
					}
					base.StartCoroutine(this.VFX_BtnEvent_OK());
				}
				else
				{
					Popup_General_Panel.Root.SetActive(false);
				}
			}
			// The kind's range picks the equipment type reported: 100–199 use rodData (type 0),
			// 200–299 lineData (type 1), 300–399 lureData (type 2).
			if (this.m_iGeneral_kind >= 100 && this.m_iGeneral_kind < 200)
			{
				// An upgrade or repair id reports that action, and exceptions from that report are
				// discarded.
				if (this.m_iCoins_upgradeID > 0)
				{
					try
					{
						RF2UI_Control.instance().facebook_json.Equip_Upgrade(0, (int)this.rodData.id, 0);
					}
					catch
					{
					}
				}
				if (this.m_iCoins_repairID > 0)
				{
					try
					{
						RF2UI_Control.instance().facebook_json.Equip_Repair(0, (int)this.rodData.id, 0);
					}
					catch
					{
					}
				}
				// A purchase is reported only when both ids are 0. Its last argument is the item
				// id plus 1000000; for example, id 5 gives 1000005.
				if (this.m_iCoins_upgradeID == 0 && this.m_iCoins_repairID == 0)
				{
					RF2UI_Control.instance().facebook_json.Equip_Buy(0, (int)this.rodData.id, 0, 1, (int)this.rodData.id + 1000000);
				}
				// m_iEquip_kind is set after the report; VFX_BtnEquipBuy_OK resets it to -1 if it
				// runs.
				this.m_iEquip_kind = 0;
			}
			else if (this.m_iGeneral_kind >= 200 && this.m_iGeneral_kind < 300)
			{
				if (this.m_iCoins_upgradeID > 0)
				{
					try
					{
						RF2UI_Control.instance().facebook_json.Equip_Upgrade(1, (int)this.lineData.id, 0);
					}
					catch
					{
					}
				}
				if (this.m_iCoins_repairID > 0)
				{
					try
					{
						RF2UI_Control.instance().facebook_json.Equip_Repair(1, (int)this.lineData.id, 0);
					}
					catch
					{
					}
				}
				if (this.m_iCoins_upgradeID == 0 && this.m_iCoins_repairID == 0)
				{
					RF2UI_Control.instance().facebook_json.Equip_Buy(1, (int)this.lineData.id, 0, 1, (int)this.lineData.id + 1000000);
				}
				this.m_iEquip_kind = 1;
			}
			else if (this.m_iGeneral_kind >= 300 && this.m_iGeneral_kind < 400)
			{
				// Lures pass the panel's Multiple_BuyCount as the quantity, whereas rods and lines
				// always pass 1.
				RF2UI_Control.instance().facebook_json.Equip_Buy(2, (int)this.lureData.id, 0, Popup_General_Panel.Multiple_BuyCount, (int)this.lureData.id + 1000000);
				this.m_iEquip_kind = 2;
			}
			else if (this.m_iGeneral_kind >= 799 && this.m_iGeneral_kind < 900)
			{
				// Kinds 799–899 deduct m_iCoins_cost and switch the selected map to its battle
				// map.
				this.mPlayer.Change_Coins(-this.m_iCoins_cost);
				RF2UI_Control.instance().ChangeSelectMapToBattleMap();
				Popup_General_Panel.Root.SetActive(false);
			}
			// Only the first active receiver gets the answer here. The negative path below can
			// reach both the recharge screen and one result panel.
			if (RechargePurchase.Instance.IsActive)
			{
				RechargePurchase.Instance.OnYes(isYes);
			}
			else if (GotchaUI.Instance != null && NGUITools.GetActive(GotchaUI.Instance.result))
			{
				GotchaUI.Instance.result.OnYes(isYes);
			}
			else if (NGUITools.GetActive(GetItemUI.Instance.result))
			{
				GetItemUI.Instance.result.OnYes(isYes);
			}
		}
		else
		{
			// A negative answer drops any pending completion.
			if (this.m_iPopupComplete > 0)
			{
				this.m_iPopupComplete = 0;
			}
			// The panel closes only in scene 0 or the title scene, or once the base tutorial has
			// ended. During the tutorial in other scenes it stays open.
			if ((int)GameMain.Instance().CurrentScene == 0 || GameMain.Instance().CurrentScene == GameMain.SceneNum.Title)
			{
				Popup_General_Panel.Root.SetActive(false);
			}
			else if (HelpMgr.Instance().IsEndBaseTutorial())
			{
				Popup_General_Panel.Root.SetActive(false);
			}
			switch (this.m_iGeneral_kind)
			{
			// Kinds 25 and 85 quit the application on the negative answer as well.
			case 25:
			case 85:
				Application.Quit();
				break;
			}
			if (RechargePurchase.Instance.IsActive)
			{
				RechargePurchase.Instance.OnYes(isYes);
			}
			if (GotchaUI.Instance != null && NGUITools.GetActive(GotchaUI.Instance.result))
			{
				GotchaUI.Instance.result.OnYes(isYes);
			}
			else if (NGUITools.GetActive(GetItemUI.Instance.result))
			{
				GetItemUI.Instance.result.OnYes(isYes);
			}
		}
	}

	/// <summary>
	/// Triggers the positive answer without a button press. Kinds below 1000000 become
	/// m_iGeneral_kind and larger ones the bucks index. m_ibucks_sIndex is not reset on the first
	/// path, and SetPopup_KeyPressEvent checks it first.
	/// </summary>
	public void ClickEquipmentButton(int kind)
	{
		this.m_iPopupComplete = 0;
		if (kind < 1000000)
		{
			this.m_iGeneral_kind = kind;
		}
		else
		{
			this.bBucksSync = false;
			this.m_ibucks_sIndex = kind;
		}
		this.SetPopup_KeyPressEvent("3_positive_btn_ok");
	}

	public void ClickMapOpen(int kind)
	{
		this.m_iPopupComplete = 0;
		this.bBucksSync = false;
		// Element 1 of the store sale-price array for kind is stored as a bucks-sync temporary
		// value. The simulated positive press that follows acts on it.
		this.SetBucksSync_TempValue(0, kind, RF2UI_Control.instance().facebook_json.result_Json_4008.GetStoreInfo_Sales_Price(kind)[1], 0, 0, 0, 0);
		this.SetPopup_KeyPressEvent("2_positive_btn");
	}

	/// <summary>
	/// Waits 0.3 s, then springs the panel go toward mPos. Any exception from SpringPanel.Begin is
	/// discarded.
	/// </summary>
	private IEnumerator ScrollSpring(GameObject go, Vector3 mPos, float strength)
	{
		yield return new WaitForSeconds(0.3f);
		try
		{
			SpringPanel.Begin(go, mPos, strength);
		}
		catch
		{
		}
		yield break;
	}

	/// <summary>
	/// Writes the real value only when it differs from the temporary one. Example: temporary coins
	/// 600 and Coins 500 make Coins 600; bucks are left alone when they match.
	/// </summary>
	private void ChangeTempPlayerCoinsBucks()
	{
		if ((int)this.mPlayer.GetTempCoins != (int)this.mPlayer.Coins)
		{
			this.mPlayer.Coins = (ObscuredInt)this.mPlayer.GetTempCoins;
		}
		if ((int)this.mPlayer.GetTempBucks != (int)this.mPlayer.Bucks)
		{
			this.mPlayer.Bucks = (ObscuredInt)this.mPlayer.GetTempBucks;
		}
	}

	/// <summary>
	/// After 5 s, sends JSON request 4006 with false and null.
	/// </summary>
	private IEnumerator VFX_BtnEvent_OK_TutorialEnd()
	{
		yield return new WaitForSeconds(5f);
		RF2UI_Control.instance().facebook_json.SetJsonData(4006, false, null);
		yield break;
	}

	/// <summary>
	/// After 0.5 s, commits the temporary currency, closes the popup and clears the completion. It
	/// then rechecks the type-7 rank quest against the current power.
	/// </summary>
	private IEnumerator VFX_BtnEvent_OK()
	{
		yield return new WaitForSeconds(0.5f);
		this.ChangeTempPlayerCoinsBucks();
		Popup_General_Panel.Root.SetActive(false);
		this.m_iPopupComplete = 0;
		RF2UI_Control.instance().rankQuest_Mamanger.QuestCheck_Type7(Player.Instance().Power);
		yield break;
	}

	/// <summary>
	/// Waits 1.5 s, longer than the 0.5 s spend coroutines, so the reward effect plays before the
	/// popup closes and the currency is committed.
	/// </summary>
	private IEnumerator VFX_BtnEquipBuy_OK_GetReward()
	{
		yield return new WaitForSeconds(1.5f);
		Popup_General_Panel.Root.SetActive(false);
		this.ChangeTempPlayerCoinsBucks();
		yield break;
	}

	/// <summary>
	/// The kind-specific follow-ups below read m_iGeneral_kind when the wait ends, not when the
	/// coroutine started.
	/// </summary>
	private IEnumerator VFX_BtnEquipBuy_OK()
	{
		yield return new WaitForSeconds(0.5f);
		Popup_General_Panel.Root.SetActive(false);
		this.ChangeTempPlayerCoinsBucks();
		if (this.m_iEquip_kind >= 0)
		{
			this.m_iEquip_kind = -1;
		}
		this.m_iEuqip_buy_kind = -1;
		if (this.m_iGeneral_kind == 3)
		{
			this.pause_end = true;
		}
		if (this.m_iGeneral_kind == 7 || this.m_iGeneral_kind == 91)
		{
			RF2UI_Control.instance().bResultEnd = true;
		}
		if (this.m_iGeneral_kind == 90)
		{
			// Example: a ccStr of 12.7 truncates to 12, so TempPowerUpStr becomes 13. The
			// not-enough label is then hidden, the pause is closed and the keep time is set to 1.
			this.mPlayer.TempPowerUpStr = (int)(float)GameData.Instance().fishData.ccStr + 1;
			if (RF2UI_Control.instance().TensionGague_grp.Label_NotEnough.gameObject.activeSelf)
			{
				RF2UI_Control.instance().TensionGague_grp.Label_NotEnough.gameObject.SetActive(false);
				RF2UI_Control.instance().TensionGague_grp.Label_NotEnough.text = string.Empty;
			}
			this.CheckBackKeyPause();
			this.mPlayer.PowerUpDistanceKeepTime = 1f;
		}
		else if (this.m_iGeneral_kind == 10100)
		{
			this.m_iPopupState = 6;
		}
		yield break;
	}

	/// <summary>
	/// Restores the scene's buttons and always returns true.
	/// </summary>
	public bool CheckBackKeyTournament()
	{
		bool result = false;
		if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle)
		{
			RF2UI_Control.instance().showBattleMapButton();
			RF2UI_Control.instance().ShowUpUI(false);
		}
		else if (GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect)
		{
			RF2UI_Control.instance().showMapSelectButton();
		}
		result = true;
		return result;
	}

	public void ShowQuest_030_Window_ReOpen()
	{
		this.ShowQuest_030_Window(this.mQuestKind_030, this.mQuestMapIndex_030, this.mQuestMapMode_030);
	}

	public void ShowQuest_030_WindowWithSound(int showKind, int m_mapIndex, int m_mapMode)
	{
		this.ShowQuest_030_Window(showKind, m_mapIndex, m_mapMode);
		SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.Upgrade, false);
	}

	/// <summary>
	/// Refreshes the rank quests before the window opens.
	/// </summary>
	public void ShowQuest_030_Window(int showKind, int m_mapIndex, int m_mapMode)
	{
		RF2UI_Control.instance().SetOffBackground();
		RF2UI_Control.instance().rankQuest_Mamanger.QuestCheck_Type1(this.mPlayer.Rank);
		RF2UI_Control.instance().rankQuest_Mamanger.QuestCheck_Type6(0);
		RF2UI_Control.instance().rankQuest_Mamanger.QuestCheck_Type7(this.mPlayer.Power);
		RF2UI_Control.instance().ShowUpUI(true);
		int questSlot = -1;
		if (showKind == 0 || showKind == 2)
		{
			// The slot is mapIndex * 2 + mode; for example, index 3 in mode 1 gives slot 7. Other
			// show kinds outside battle keep -1.
			questSlot = m_mapIndex * 2 + m_mapMode;
		}
		if (questSlot == -1 && GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle)
		{
			questSlot = RF2UI_Control.instance().selectMapControl.MapIndex * 2 + RF2UI_Control.instance().selectMapControl.CURR_MODE;
		}
		QuestWindow questWindow = Popup_030_Queset_Panel.Root.GetComponent<QuestWindow>();
		// A hidden window opens fresh; one already showing only has its info changed.
		if (!Popup_030_Queset_Panel.Root.activeSelf)
		{
			if (showKind == 0 || showKind == 2)
			{
				questSlot = m_mapIndex * 2 + m_mapMode;
			}
			questWindow.ShowQuestWindow(m_mapIndex, m_mapMode, questSlot);
		}
		else
		{
			questWindow.ChangeInfo(m_mapIndex, m_mapMode, questSlot);
		}
	}

	public void ShowQuestInfoWindow(int state)
	{
	}

	public void Oclick_BattleUI_Pause_NotEnough(GameObject go)
	{
		// The pause is skipped after a failed battle, or in battle when the distance is within 1
		// of the line-snap distance. Example: with a snap distance of 100, a distance of 99.5
		// skips it.
		bool ignorePause = false;
		if (StateManager.Instance().gameState == eState.state_Failed)
		{
			ignorePause = true;
		}
		if (StateManager.Instance().gameState == eState.state_Battle && GameData.Instance().Distance >= MapManager.Instance().mapSetting.lineSnapDistance - 1f)
		{
			ignorePause = true;
		}
		if (!ignorePause)
		{
			string name;
			// The button name sets pause_show_state to 1, 2 or 3, which ShowQuestInfoWindow_Pause
			// reads. An unknown name still pauses and leaves the state as it was.
			if ((name = go.name) != null)
			{
				if (!(name == "Proctect_btn"))
				{
					if (!(name == "Lost_btn"))
					{
						if (name == "Power_btn")
						{
							RF2UI_Control.instance().popup_control.pause_show_state = 3;
						}
					}
					else
					{
						RF2UI_Control.instance().popup_control.pause_show_state = 2;
					}
				}
				else
				{
					RF2UI_Control.instance().popup_control.pause_show_state = 1;
				}
			}
			StateManager.Instance().SavedChangeState(eState.state_Pause);
		}
	}

	public void ShowQuestInfoWindow_Pause(int state)
	{
		// State 0 only queues the pause popup through m_iNextPopup and CreatePause. Other states
		// open the panel directly.
		if (state == 0)
		{
			this.m_iNextPopup = 2;
			this.bNextPopup = true;
			this.CreatePause();
		}
		else
		{
			// Clearing both end flags stops a stale flag from closing the pause panel as soon as
			// it opens.
			this.pause_end = false;
			this.pause_end_destory_lure = false;
			Popup_Pause_Panel.Root.SetActive(true);
			Popup_Pause_Panel.Tween_scale_panel.ResetToBeginning();
			Popup_Pause_Panel.Tween_scale_panel.PlayForward();
			try
			{
				SoundManager.Instance().StopSnd();
			}
			catch
			{
			}
			// Opens the follow-up popup chosen by the pressed pause button, then resets the state
			// so it shows only once.
			switch (this.pause_show_state)
			{
			case 1:
				this.ShowBucksSyncPopup(1000903, RF2UI_Popup_Control.PopupType.PB_YESNO);
				break;
			case 2:
				this.ShowGeneralPopup(69, RF2UI_Popup_Control.PopupType.PB_YESNO);
				break;
			case 3:
				this.ShowBucksSyncPopup(1000914, RF2UI_Popup_Control.PopupType.PB_YESNO);
				break;
			}
			this.pause_show_state = 0;
		}
	}

	public void ShowQuestInfoWindow_Pause_Update()
	{
		// The labels are refreshed only when at least two exist.
		if (Popup_Pause_Panel.CoinBucks_Label != null && Popup_Pause_Panel.CoinBucks_Label.Length > 1)
		{
			Popup_Pause_Panel.CoinBucks_Label[0].text = this.mPlayer.Coins.ToString();
			Popup_Pause_Panel.CoinBucks_Label[1].text = this.mPlayer.Bucks.ToString();
		}
		// Each end flag is cleared before it acts, so it acts once. pause_end returns to idle.
		// pause_end_destory_lure, set by a yes on kind 69, logs fail cause 0 and moves the battle
		// to failed.
		if (this.pause_end)
		{
			this.pause_end = false;
			Popup_Pause_Panel.Root.SetActive(false);
			this.SetDestoryPopup(2);
			StateManager.Instance().ChangeState(eState.state_Idle);
		}
		if (this.pause_end_destory_lure)
		{
			this.pause_end_destory_lure = false;
			Popup_Pause_Panel.Root.SetActive(false);
			this.SetDestoryPopup(2);
			this.m_iPopupState_Battle = 3;
			RF2UI_Control.instance().facebook_json.BattleLogFailCause(0);
			StateManager.Instance().ChangeState(eState.state_Failed);
		}
	}

	public void ShowQuestInfoWindow_Content(int kind, int state)
	{
	}

	/// <summary>
	/// Returns true only when it closed an open quest window, after restoring the scene's buttons
	/// and quest info.
	/// </summary>
	public bool CheckBackKeyQuest_030()
	{
		bool result = false;
		if (Popup_030_Queset_Panel.Root.activeSelf)
		{
			Popup_030_Queset_Panel.Root.SetActive(false);
			if (GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle)
			{
				RF2UI_Control.instance().showBattleMapButton();
				RF2UI_Control.instance().ShowUpUI(false);
				if (!BattleUI.Instance().Quest_window_grp.gameObject.activeSelf)
				{
					BattleUI.Instance().Quest_window_grp.gameObject.SetActive(true);
					BattleUI.Instance().EquipmentWindow_grp.gameObject.SetActive(true);
				}
				BattleUI.Instance().Quest_window_grp.ChangeQuestInfo(RF2UI_Control.instance().selectMapControl.MapIndex, RF2UI_Control.instance().selectMapControl.CURR_MODE);
				BattleUI.Instance().EquipmentWindow_grp.ChangeData();
			}
			else if (GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect)
			{
				RF2UI_Control.instance().showMapSelectButton();
				SelectMapPanel.Instance().SetQuestInfoMapSelect();
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Swaps icon indices 6 and 7 and keeps any other kind as given.
	/// </summary>
	public void SetRewardPopupIcon(int kind)
	{
		this.m_iRewardPopup_icon_num = kind;
		if (this.m_iRewardPopup_icon_num == 7)
		{
			this.m_iRewardPopup_icon_num = 6;
		}
		else if (this.m_iRewardPopup_icon_num == 6)
		{
			this.m_iRewardPopup_icon_num = 7;
		}
	}

	public void SetRewardPopup_Value(string str)
	{
		this.m_strRewardPopup_value = str;
	}

	/// <summary>
	/// Re-enables the positive button's collider each time the popup opens.
	/// </summary>
	public void ShowRewardPopup(bool isEff)
	{
		this.m_bRewardPopup_AfterEff = isEff;
		this.Popup_Reward.SetActive(true);
		this.Popup_Reward.transform.FindChild("Win_ani").FindChild("Btn_grp").FindChild("620_positive_btn").gameObject.GetComponent<BoxCollider>().enabled = true;
		// Icon 10 inserts the value into the text of consumable 419 and shows the to-mail label.
		// Only the icon whose index matches is shown, so an index outside the array shows none.
		if (this.m_iRewardPopup_icon_num == 10)
		{
			this.Popup_Reward_Value_Label.text = string.Format(RF2UI_Control.instance().m_UI_SystemFont.GetConsumName(419), this.m_strRewardPopup_value);
		}
		else
		{
			this.Popup_Reward_Value_Label.text = this.m_strRewardPopup_value;
		}
		for (int i = 0; i < this.Popup_reward_Icon_Grp.Length; i++)
		{
			if (this.m_iRewardPopup_icon_num == i)
			{
				this.Popup_reward_Icon_Grp[i].SetActive(true);
			}
			else
			{
				this.Popup_reward_Icon_Grp[i].SetActive(false);
			}
		}
		this.Popup_Reward_To_Mail_Label.gameObject.SetActive(this.m_iRewardPopup_icon_num == 10);
	}

	/// <summary>
	/// After 1.5 s, hides the reward popup, commits the temporary currency, clears IsPopupShow and
	/// syncs energy.
	/// </summary>
	public IEnumerator Close_PopupReward()
	{
		yield return new WaitForSeconds(1.5f);
		this.Popup_Reward.SetActive(false);
		this.ChangeTempPlayerCoinsBucks();
		this.IsPopupShow = false;
		RF2UI_Control.instance().facebook_json.Energy_Sync();
		yield break;
	}
}
