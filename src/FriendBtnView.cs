using UnityEngine;

public class FriendBtnView : MonoBehaviour {


    public UISprite sprArrow;
    public TweenPosition _TweenScale;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Called when the panel tween finishes; the arrow points right when the panel rests at its
    /// start position and left otherwise.
    /// </summary>
    public void OnfinishTween()
    {
        // Exact float compare only works because a finished tween lands on its from value or its
        // to value.
        if (_TweenScale.value.x == _TweenScale.from.x)
        {
            sprArrow.spriteName = "friend_arrow_r";
        }
        else
        {
            sprArrow.spriteName = "friend_arrow_l";
        }
    }
}
