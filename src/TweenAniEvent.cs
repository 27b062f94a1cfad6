/*
 * Replays a set of tweens from their start each time this object is enabled, plays a short sound
 * for one named object, and offers ShowOff to end the effect. ShowOff runs follow-up chosen by the
 * GameObject's name, then deactivates the object so the next enable replays everything.
 */
using UnityEngine;

public class TweenAniEvent : MonoBehaviour {

	public TweenAlpha[] TweenA;
	public TweenScale[] TweenS;
    public TweenPosition[] TweenP;
	public TweenColor[] TweenC;
	
	public AudioClip[] _SFXclip;
	private float _SFXvol;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable()
	{
		for(int i = 0; i < TweenA.Length; i++)
		{
			// Null slots are skipped, so empty Inspector entries are allowed. Only TweenC is also
			// checked for a null array.
			if(TweenA[i] != null)
			{
				TweenA[i].ResetToBeginning();
				TweenA[i].PlayForward();
			}
		}
		
		for(int i = 0; i < TweenS.Length; i++)
		{
			if(TweenS[i] != null)
			{
				TweenS[i].ResetToBeginning();
				TweenS[i].PlayForward();
			}
		}

        for (int i = 0; i < TweenP.Length; i++)
        {
            if (TweenP[i] != null)
            {
                TweenP[i].ResetToBeginning();
                TweenP[i].PlayForward();
            }
        }

        if (TweenC != null)
        {
            for (int i = 0; i < TweenC.Length; i++)
            {
                if (TweenC[i] != null)
                {
                    TweenC[i].ResetToBeginning();
                    TweenC[i].PlayForward();
                }
            }
        }
		
		// Volume is read from SettingData at enable time. Only an object named Sucess_grp_new
		// plays _SFXclip[0], through an iTween stab after 0.1 seconds.
		if(_SFXclip != null && SettingData.Instance() != null)
		{
			_SFXvol = SettingData.Instance().soundVolume;
			switch(gameObject.name)
			{
			case "Sucess_grp_new":
				iTween.Stab(gameObject,iTween.Hash("delay",0.1f,"audioclip",_SFXclip[0],"pitch",1f,"volume",_SFXvol));
				break;
			}
		}
	}
	
	public void ShowOff()
	{
		switch(gameObject.name)
		{
		case "Sucess_grp_new":
			// Stops this object's iTween and removes any AudioSource left on it.
			iTween.Stop(gameObject);
			if(gameObject.GetComponent<AudioSource>() != null)
			{
				Destroy(gameObject.GetComponent<AudioSource>());
			}
			break;
		case "SetTheHook_grp_new":
			RF2UI_Control.instance().ShowFlickAction();
			
			break;
			
			case "Swipe_v01":
				// Advances the help dialogue only when talk 3 is the one playing.
				if( HelpMgr.Instance().CheckPlayingTalk( 3 )){
					HelpMgr.Instance().NextTalk();
				}
			break;
		}
		
		gameObject.SetActive(false);
	}
}
