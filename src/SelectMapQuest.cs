using UnityEngine;

/// <summary>
/// Holds the progress bar and count label for one mode of a spot.
/// </summary>
public class SelectMapQuest : MonoBehaviour
{
    public UISprite sprBar;
    public UILabel labCount;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetQuestComplete()
    {
    }
}
