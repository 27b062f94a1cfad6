/*
 * Sets up one package box: tints its cap sprite and shows the discount block only for a positive
 * offValue.
 */
using UnityEngine;

public class PackageItem : MonoBehaviour
{
    public UILabel labOffValue;
    public UILabel labOffText;
    public UISprite sprCap;
    public GameObject goOff;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InitBox(Color color, int offValue)
    {
        sprCap.color = color;
        
        // Zero or negative hides goOff and leaves the labels untouched.
        if (offValue > 0)
        {
            goOff.SetActive(true);
            labOffText.text = RF2UI_Control.instance().m_UI_SystemFont.GetStore_Equip(16);
            labOffValue.text = offValue.ToString();
        }
        else
        {
            goOff.SetActive(false);
        }
    }
}
