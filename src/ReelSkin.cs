/*
 * Switches the reel and handle sprites among five skins and between their Idle and Flick sets, and
 * applies alpha, scale and rotation for ReelControl. reelObject_grp[0] holds the reel and [1] the
 * handle. Each has Idle children named by skin number (Reel_00 to Reel_04, Handle_00 to Handle_04)
 * and Flick children taken by index, so both need five of each.
 */
using UnityEngine;
public class ReelSkin : MonoBehaviour
{
	public int skinType = 0;
	public GameObject[] reelObject_grp;

	void Awake()
	{
		// The saved skin choice is applied as soon as the component wakes.
		skinType = SettingData.Instance().reelSkinType;
		SetSkin(skinType);
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void SetSkin(int type)
	{
        skinType = type;
        for (int i = 0; i < 5; ++i)
        {

            // Only the Idle child for the chosen type is shown, e.g. type 2 shows Reel_02 and
            // Handle_02. Every Flick child is hidden, and a type outside 0 to 4 leaves no Idle
            // child visible.
            if (i != type)
            {
                reelObject_grp[0].transform.FindChild("Reel_Idle").FindChild("Reel_0" + (i.ToString())).gameObject.SetActive(false);
                reelObject_grp[1].transform.FindChild("Handle_Idle").FindChild("Handle_0" + (i.ToString())).gameObject.SetActive(false);
            }
            else
            {
                reelObject_grp[0].transform.FindChild("Reel_Idle").FindChild("Reel_0" + (i.ToString())).gameObject.SetActive(true);
                reelObject_grp[1].transform.FindChild("Handle_Idle").FindChild("Handle_0" + (i.ToString())).gameObject.SetActive(true);
            }
            reelObject_grp[0].transform.FindChild("Reel_Flick").GetChild(i).gameObject.SetActive(false);
            reelObject_grp[1].transform.FindChild("Handle_Flick").GetChild(i).gameObject.SetActive(false);
        }    
	}

	public void SetChanceSkin()
	{
        for (int i = 0; i < 5; ++i)
        {
            // Shows the Flick child of the current skin without hiding the Idle one; SetNomalSkin
            // hides the Flick children again by reapplying SetSkin.
            if (i != skinType)
            {
                reelObject_grp[0].transform.FindChild("Reel_Flick").FindChild("Reel_0" + (i.ToString())).gameObject.SetActive(false);
                reelObject_grp[1].transform.FindChild("Handle_Flick").FindChild("Handle_0" + (i.ToString())).gameObject.SetActive(false);
            }
            else
            {
                reelObject_grp[0].transform.FindChild("Reel_Flick").FindChild("Reel_0" + (i.ToString())).gameObject.SetActive(true);
                reelObject_grp[1].transform.FindChild("Handle_Flick").FindChild("Handle_0" + (i.ToString())).gameObject.SetActive(true);
            }
        }
	}

	public void SetNomalSkin()
	{
		SetSkin(skinType);
	}
	
	public void SetReelEnable(bool bShow)
	{
        // Visibility and scale act on the parent of the reel group, so they cover everything under
        // that parent.
        reelObject_grp[0].transform.parent.gameObject.SetActive(bShow);
	}
	
	public void SetReelScale(Vector3 mScale)
	{
        reelObject_grp[0].transform.parent.localScale = mScale;
    }
	
	/// <summary>
	/// Transform.Rotate adds to the current rotation, while SetReelEulerAngles sets an absolute
	/// world rotation.
	/// </summary>
	public void SetRotateReel(Vector3 mRotate)
	{
		reelObject_grp[1].transform.Rotate(mRotate);
	}
	
	public void SetReelEulerAngles(Vector3 mEulerAngles)
	{
        reelObject_grp[1].transform.eulerAngles = mEulerAngles;
    }
	
	public void SetReelAlpha(float mAlpha)
	{
        // Alpha goes to all twenty sprites, shown or not, so switching skins keeps the current
        // transparency.
        for (int i = 0; i < 5; ++i)
        {
            reelObject_grp[0].transform.FindChild("Reel_Idle").FindChild("Reel_0" + (i.ToString())).gameObject.GetComponent<UISprite>().alpha = mAlpha;
            reelObject_grp[1].transform.FindChild("Handle_Idle").FindChild("Handle_0" + (i.ToString())).gameObject.GetComponent<UISprite>().alpha = mAlpha;
            reelObject_grp[0].transform.FindChild("Reel_Flick").GetChild(i).gameObject.GetComponent<UISprite>().alpha = mAlpha;
            reelObject_grp[1].transform.FindChild("Handle_Flick").GetChild(i).gameObject.GetComponent<UISprite>().alpha = mAlpha;
        }
        
    }
}
