/*
 * On Awake, logs the date and time strings for the current UTC milliseconds, sets a two-line label
 * text, and does a set, get and delete round trip on one EncryptedPlayerPrefs key.
 */
using UnityEngine;

public class KJTest : MonoBehaviour {

    public UILabel texttest;

    void Awake()
    {
        long now = GotchaUI.UtcNowMilliseconds;
        string date = FPTimeZone.GetDate(now);
        string time = FPTimeZone.GetTime(now);

        UnityEngine.Debug.Log("date:" + date + " time:" + time);

        texttest.text = "abc\r\nddddd";

        EncryptedPlayerPrefs.SetString("abc", "value");
        EncryptedPlayerPrefs.GetString("abc", "0");
        EncryptedPlayerPrefs.DeleteKey("abc");
    }

    void OnDestroy()
    {
    }

    //test
    void OnClick()
    {
    }
}
