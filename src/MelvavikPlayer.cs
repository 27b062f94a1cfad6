/*
 * On start, loads scene index 1, first calling Support.InitSupport unless the game runs in the
 * macOS editor. On Android or iOS, resuming from a pause calls nextScene once when
 * isPlayMoveMelvavik is set, and the flag is cleared before that call.
 */
using UnityEngine;

public class MelvavikPlayer : MonoBehaviour
{
    bool isPlayMoveMelvavik = false;
    string expPath;
    string logtxt;

    bool alreadyLogged = false;
    bool downloadStarted = false;

    bool m_bIsUseOBB = false;
    
	void Start ()
	{
        if (Application.platform == RuntimePlatform.OSXEditor)     // OSXEditor is for testing
        {
            Application.LoadLevel(1);
        }
        else
        {
            Support.InitSupport();
            Application.LoadLevel(1);
        }
       
    }

	void Update ()
	{
	}

    void OnApplicationPause(bool bPause)
    {
        Debug.Log("MelvavikPlayer Pause:" + bPause);
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Only the resume event, where bPause is false, is acted on.
            if (bPause == false)
            {
                if (isPlayMoveMelvavik)
                {
                    isPlayMoveMelvavik = false;
                    nextScene();
                }
            }
        }
    }

    void nextScene()
    {
    }
}
