/*
 * Each frame, sizes this UISprite to the parent BoxCollider's height, truncated to int, and places
 * it at the collider's center.
 */
using UnityEngine;

public class Friend_ScrollBtn : MonoBehaviour {
    int _SpritezHeight;
    Vector3 _SpritePos = Vector3.zero;    
    void Update () {		
        _SpritezHeight = (int)transform.parent.gameObject.GetComponent<BoxCollider>().size.y;        
        gameObject.GetComponent<UISprite>().height = _SpritezHeight;
        _SpritePos = transform.parent.gameObject.GetComponent<BoxCollider>().center;
        gameObject.transform.localPosition = _SpritePos;
    }
}
