// The host's part for an unattended run: nobody sits at this machine, so a scripted player does
// what a person does at the title: agree to the terms, press the guest login, type a nickname.
// It goes through the screens' own controls (NGUI toggles and buttons), as a tap would.
using UnityEngine;

namespace Start
{
	public class ScriptedPlayer : MonoBehaviour
	{
		public string nickname = "Angler";
		bool agreed;
		bool guestPressed;
		bool nickSent;

		void Update()
		{
			TermPolicy terms = FindObjectOfType(typeof(TermPolicy)) as TermPolicy;
			if (terms != null && !agreed)
			{
				agreed = true;
				Toggle(terms, "OnTogglePolicy");
				Toggle(terms, "OnToggleTerm");
			}
			FaceBookID_Login_NGUI login = FaceBookID_Login_NGUI.Instance;
			if (login == null) return;
			if (!guestPressed && login.Login_Btn_grp.activeInHierarchy)
			{
				guestPressed = true;
				Click(login.gameObject, "Guest_Btn", "OnClickBtn_Login");
			}
			if (!nickSent && login.nickInputPopup.activeInHierarchy)
			{
				nickSent = true;
				login.nickInput.value = nickname;
				Click(login.gameObject, "NickRegistBtn", "OnClickBtn_Login");
			}
		}

		static void Toggle(MonoBehaviour target, string handler)
		{
			UIToggle toggle = new GameObject(handler).AddComponent<UIToggle>();
			toggle.onChange.Add(new EventDelegate(target, handler));
			toggle.value = true;
		}

		/// <summary>A tap on a button of that name whose message goes to target.</summary>
		static void Click(GameObject target, string button, string functionName)
		{
			GameObject go = new GameObject(button);
			UIButtonMessage message = go.AddComponent<UIButtonMessage>();
			message.target = target;
			message.functionName = functionName;
			go.SendMessage("OnClick");
			Destroy(go);
		}
	}
}
