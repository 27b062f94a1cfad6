/*
 * Fills one row of a champions ranking list from a ChampsRankData record. Rank, level, nickname,
 * score and country flag go into labels and sprites. Ranks 1 to 20 get a trophy sprite, and the
 * top three or the player's own row get a tint. SetInfo then starts a coroutine that loads the
 * avatar. Avatars are looked up in the FriendID picture cache under a key made of a social prefix
 * plus the user id; on a miss the image is downloaded, added to the cache and shown.
 */
using UnityEngine;
using System.Collections;

public class ChanpionRankItem : MonoBehaviour
{
	public UISprite		sprTrophy;
	public UISprite		sprFlag;
	public UILabel		labRanking;
	public UILabel		labLevel;
	public UILabel		labNickName;
	public UILabel		labScore;
	public UITexture	picture;
	public Texture2D	defalutPic;
	long				facebookID;
	Color 				top3Color = new Color(1f, 0.89411765f, 0.45490196f, 1f);
	Color 				myColor = new Color(0.4862745f, 0.8509804f, 1f, 1f);
	
	void Start ()
	{
	}
	
	public void SetInfo(ChampsRankData rData, int myRanking)
	{
		int arg		= rData.ranking;
		
		labRanking.text	= arg.ToString();
		labLevel.text	= "LV " + rData.userLv.ToString();
		labNickName.text= rData.nickName;
		labScore.text	= rData.score.ToString();
		
		sprFlag.spriteName = RF2UI_Control.instance().m_UI_SystemFont.GetAlpha2Code(rData.country);
		
		string tmpSpriteName = string.Empty;
		Color tmpColor = Color.white;
		
		// Only ranks under 21 show a trophy. Ranks 4 to 10 share champs_tro3 and ranks 11 to 20
		// share champs_tro4.
		if(arg < 21){

			if(arg < 4){
				// Ranks 1 to 3 map to champs_tro0 to champs_tro2; for example, rank 2 gives
				// "champs_tro" + 1 = champs_tro1.
				tmpSpriteName = "champs_tro" + (arg - 1).ToString();
				tmpColor = top3Color;
			}else if(arg < 11){
				tmpSpriteName = "champs_tro3";
			}else if(arg < 21){
				tmpSpriteName = "champs_tro4";
			}
			
			// Skips reassigning the sprite when the row already shows the same trophy.
			if(sprTrophy.spriteName != tmpSpriteName){
				sprTrophy.spriteName = tmpSpriteName;
			}
			
			sprTrophy.gameObject.SetActive(true);
			
		}else{
			sprTrophy.gameObject.SetActive(false);
		}

		// Both the rank and the nickname must match for the own-row color, and myColor overrides
		// top3Color.
		if(arg == myRanking){
			if(rData.nickName == GameMain.Instance().NICKNAME){
				tmpColor = myColor;
			}
		}
		
		labRanking.color 	= tmpColor;
		labLevel.color 		= tmpColor;
		labNickName.color 	= tmpColor;
		
		facebookID = rData.userid;
		
		// Stops a picture load still running from an earlier SetInfo, so an older result cannot
		// overwrite this row's avatar.
		StopAllCoroutines();
		
		// soType 1 loads a Facebook picture and 2 a Google one; any other value shows defalutPic.
		if(rData.soType == 1)
		{
			StartCoroutine(SetFacebookPicture());
		}else if(rData.soType == 2)
		{
			StartCoroutine(SetGooglePicture(rData.so_userid));
		}else{
			picture.mainTexture = defalutPic;
		}

	}

	IEnumerator SetFacebookPicture()
	{
		string socialID = "f_" + facebookID.ToString();

		Texture2D	tex = FriendID.GetFriendPics(socialID);

		if(tex == null)
		{	
			picture.mainTexture = defalutPic;
			
			// The default picture stays visible while the request runs, and remains if the request
			// fails.
			using(WWW www = new WWW("https://graph.facebook.com/" + facebookID + "/picture"))
			{
				
				yield return www;
				
				if(string.IsNullOrEmpty(www.error))
				{
					FriendID.AddFriendPics(socialID, www.texture);
					picture.mainTexture = www.texture;
				}
			}
		}
		else
		{
			picture.mainTexture = tex;
		}
	}
	
	IEnumerator SetGooglePicture(string googleID)
	{
		string 		socialID 	= "g_" + googleID;
		Texture2D	tex 		= FriendID.GetFriendPics(socialID);

		if(tex == null)
		{			
			// Takes two requests: profile JSON for the image URL, then the image. If the first
			// fails, myAvatarUrl stays null and the second is skipped.
			string myAvatarUrl = null;
			
			using(WWW www = new WWW("https://www.googleapis.com/plus/v1/people/" + googleID + "?fields=image&key=YOUR_GOOGLE_API_KEY"))
			{
				yield return www;
				
				if(string.IsNullOrEmpty(www.error))
				{
					Result_GoogleProfile result = JsonFx.Json.JsonReader.Deserialize<Result_GoogleProfile>(www.text);
					myAvatarUrl = result.image.url;
				}
			}
			
			if(myAvatarUrl != null)
			{
				using(WWW www = new WWW(myAvatarUrl))
				{
					yield return www;
					
					if(string.IsNullOrEmpty(www.error))
					{
						FriendID.AddFriendPics(socialID, www.texture);
						picture.mainTexture = www.texture;
					}
				}
			}
		}
		else
		{
			picture.mainTexture = tex;
		}
	}
}
