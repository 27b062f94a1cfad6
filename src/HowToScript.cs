/*
 * Shows a paged how-to-play panel. ShowHowTo activates it, sets the title label from
 * RF2UI_Control's text data, resets to the first page and marks RF2UI_Control as showing the
 * panel. ChangeHowTo turns on only the page object at the current index and fills its labels
 * through SetHowToText. SetHowToText reads each page's text from a JSON dictionary, which it
 * reloads whenever GlobalData.AppLanguage differs from the last loaded language. The arrow buttons
 * step the page within 0 to m_iMaxPage - 1, and the back button or Escape hides the panel and
 * clears both flags.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Class_HowToLabel
{
    public UILabel[] HowToLable;
}
public class HowToScript : MonoBehaviour
{
    public GameObject[] Gob_HowTo;
    /// <summary>
    /// Page count shown in the page number label and used as the right arrow's upper bound; it is
    /// not derived from Gob_HowTo.Length.
    /// </summary>
    private int m_iMaxPage = 13;
    private int m_iPage = 0;
    public UILabel HotToPageNo;
    public Class_HowToLabel[] HowToLable_grp;
    public UILabel howToPlay_Label;

    bool bShow = false;
    public bool IsShowHowTo
    {
        get { return bShow; }
    }

    /// <summary>
    /// Language whose text is held in dicHowToPlay; the starting value of -1 forces a load on the
    /// first call.
    /// </summary>
    private int loadedHowToPlay = -1;
    private Dictionary<string, object> dicHowToPlay;
    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ShowOFF();
        }
    }

    public void ShowHowTo()
    {
        gameObject.SetActive(true);
        howToPlay_Label.text = RF2UI_Control.instance().m_SourceTextData.GetHowToPlay();
        m_iPage = 0;
        ChangeHowTo(m_iPage);
        bShow = true;
        RF2UI_Control.instance().ShowHowTo = true;
    }

    void SetHowToText(int num)
    {
        string[] str = null;
        if (loadedHowToPlay != GlobalData.AppLanguage)
        {
            dicHowToPlay = FileIO.Instance().loadJsonData("Data/HowToPlay/");
            loadedHowToPlay = GlobalData.AppLanguage;
        }
        // Entries are keyed by page index as a string, so page 3 reads key "3", and each entry is
        // split into lines so parts can go to separate labels.
        str = dicHowToPlay["" + num].ToString().Split('\n');

        if (str != null)
        {
            string temp = string.Empty;
            switch (num)
            {
                // 4개의 Label에 Text들을 쭈루룩 세팅 한다.
                case 0:
                case 1:
                case 9:
                case 11:
                case 12:
                    // Rejoins all lines with newlines into the first label; a one-line entry skips
                    // the loop and gets only its last line.
                    for (int i = 0; i < str.Length - 1; i++)
                    {
                        temp += str[i] + "\n";
                    }
                    temp += str[str.Length - 1];
                    HowToLable_grp[num].HowToLable[0].text = temp;
                    break;
                case 2:
                    HowToLable_grp[num].HowToLable[0].text = str[0] + "\n" + str[1];
                    // Lines at indices 2 and 4 are not used here, so this entry needs at least
                    // eight lines.
                    HowToLable_grp[num].HowToLable[1].text = str[3] + "\n" + str[5] + "\n" + str[6] + "\n" + str[7];
                    break;
                case 3:
                    HowToLable_grp[num].HowToLable[0].text = str[0];
                    HowToLable_grp[num].HowToLable[1].text = str[2] + "\n" + str[3];
                    HowToLable_grp[num].HowToLable[2].text = str[5];
                    break;
                case 4:
                case 7:
                    HowToLable_grp[num].HowToLable[0].text = str[0] + "\n" + str[1];
                    HowToLable_grp[num].HowToLable[1].text = str[3];
                    break;
                case 5:
                    HowToLable_grp[num].HowToLable[0].text = str[0] + "\n" + str[1] + "\n" + str[2] + "\n" + str[3];
                    HowToLable_grp[num].HowToLable[1].text = str[5] + "\n" + str[6];
                    break;
                case 6:
                case 8:
                case 10:
                    HowToLable_grp[num].HowToLable[0].text = str[0];
                    HowToLable_grp[num].HowToLable[1].text = str[2];
                    break;
            }
        }
    }
    void ChangeHowTo(int num)
    {
        for (int i = 0; i < Gob_HowTo.Length; i++)
        {
            if (i == num)
            {
                Gob_HowTo[i].SetActive(true);
                // Text is set only for the page being shown, so every page change reads its
                // dictionary entry again.
                SetHowToText(i);
            }
            else
            {
                Gob_HowTo[i].SetActive(false);
            }
        }
        // Shows a 1-based page number, so index 0 displays as 1/13.
        HotToPageNo.text = (m_iPage + 1) + "/" + m_iMaxPage;
    }

    void ShowOFF()
    {
        RF2UI_Control.instance().ShowHowTo = false;
        bShow = false;  // Back Key를 누를 때 까지만 보이게 한다.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Acts on the clicked object's name; any other name is ignored.
    /// </summary>
    public void OnClickHowTo(GameObject go)
    {
        switch (go.name)
        {
            case "20_arrow_L":
                if (m_iPage > 0)
                {
                    m_iPage--;
                    ChangeHowTo(m_iPage);
                }
                break;
            case "20_arrow_R":
                // With 13 pages this stops at index 12.
                if (m_iPage < (m_iMaxPage - 1))
                {
                    m_iPage++;
                    ChangeHowTo(m_iPage);
                }
                break;
            case "2_back_btn":
                ShowOFF();
                break;
        }
    }
}
