/*
 * Runs a share-to-Facebook popup. setSetting fills its labels with cached localized text, shows
 * the given screenshot and message, and turns on the popup and its backdrop. Post encodes the
 * screenshot as PNG and sends it with the edited message to the Graph API me/photos endpoint, then
 * hides the popup and destroys the texture; the response callback hands control to RF2UI_Control.
 * Cancel frees the screenshot and hides the popup. setSetting must run before Post, since
 * uploadPicture reads the screenshot it stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class FacebookPost : MonoBehaviour {
	public GameObject btnShare;
	public GameObject btnCancle;
	private string btnTxtCancle;
	private string btnTxtPost;
	private string btnTxtTitle;
	private Texture2D screenshot;
	/// <summary>
	/// -1 means no text is loaded yet, so the first setSetting call always reads the file.
	/// </summary>
	private int loadedFacebookTxtLan=-1;
	/// <summary>
	/// Reloads only when lan differs from the last loaded value; keys "1", "2" and "3" give the
	/// post, cancel and title text.
	/// </summary>
	private void loadTextDataFunc(int lan){
		if(loadedFacebookTxtLan != lan){
			Dictionary<string, object> Facebook_text = FileIO.Instance().loadJsonData("Data/FacebookTxt/");
			this.btnTxtPost = Facebook_text["1"].ToString ();
			this.btnTxtCancle = Facebook_text["2"].ToString ();
			this.btnTxtTitle = Facebook_text["3"].ToString ();
			loadedFacebookTxtLan=lan;
		}
	}

	public void setSetting(Texture2D tex, int lan, int type, string message){
		this.loadTextDataFunc (lan);
		Transform Tween_panel=transform.FindChild("Tween_panel");
		Tween_panel.FindChild("BTN_Cancel").FindChild("Label_Cancel").gameObject.GetComponent<UILabel>().text =this.btnTxtCancle;
		Tween_panel.FindChild("BTN_Post").FindChild("Label_Post").gameObject.GetComponent<UILabel>().text =this.btnTxtPost;
		
		Tween_panel.FindChild("Label_title").gameObject.GetComponent<UILabel>().text = this.btnTxtTitle;
		
		Tween_panel.FindChild("Win_Write_input").FindChild("Label_Write_input").gameObject.GetComponent<UILabel>().text =message.Trim();
		// Both label and input get the trimmed message, so the posted text starts trimmed.
		Tween_panel.FindChild("Win_Write_input").gameObject.GetComponent<UIInput>().value =message.Trim();
		this.screenshot = tex;
		Tween_panel.FindChild("Texture_screenshot").gameObject.GetComponent<UITexture>().mainTexture=tex;

		RF2UI_Control.instance().popup_control.Popup_Back.SetActive(true);
		this.gameObject.SetActive(true);
	}

	public void ClosePopup(){
		// The texture is unbound from the widget before it is destroyed, so the widget never
		// refers to a destroyed object.
		this.transform.FindChild("Tween_panel").FindChild("Texture_screenshot").gameObject.GetComponent<UITexture>().mainTexture=null;
		if(this.screenshot!=null){
			DestroyImmediate(this.screenshot);
		}
		GC.Collect();


		RF2UI_Control.instance().popup_control.Popup_Back.SetActive(false);
		this.gameObject.SetActive(false);
		RF2UI_Control.instance().SetInitClickNewRecordBool();
	}

	public void onClick_Facebook(GameObject obj){
		switch(obj.name){
			case "BTN_Cancel":
				ClosePopup();
				break;

			case "BTN_Post":
				uploadPicture();
				break;

			default:
				break;
		}
		
	}


	void uploadPicture(){
		// Encoding has to happen before DestroyImmediate below frees this texture.
		byte[] screenshotBuffer = screenshot.EncodeToPNG();
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshotBuffer, "InteractiveConsole.png");
		// Privacy is sent as a JSON string that limits who can see the photo to the user's
		// friends.
		wwwForm.AddField("privacy",@"{""value"" : ""ALL_FRIENDS""}");
		wwwForm.AddField("message",transform.FindChild("Tween_panel").FindChild("Win_Write_input").gameObject.GetComponent<UIInput>().value);
		FB.API("me/photos", Facebook.HttpMethod.POST, this.uploadPicCB, wwwForm);
		Support.StartIndicator();
		
		this.gameObject.SetActive(false);
		DestroyImmediate (screenshot);
		screenshotBuffer = null;
		this.transform.FindChild("Tween_panel").FindChild("Texture_screenshot").gameObject.GetComponent<UITexture>().mainTexture=null;
		GC.Collect();
	}
	private void uploadPicCB(FBResult result) {
		// Does not inspect result, so success and failure both hide the popup and return control
		// to RF2UI_Control.
		this.gameObject.SetActive(false);
		RF2UI_Control.instance().publishCallBack();
	}

}
