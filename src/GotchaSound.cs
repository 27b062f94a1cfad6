/*
 * Plays the BoxBounce sound once through SoundManager, passing either 1.0 or the inspector-set
 * lightPitch as the second argument.
 */
using UnityEngine;

public class GotchaSound : MonoBehaviour
{
    public float lightPitch;

    public void BoxBounceSound()
    {
        SoundManager.Instance().PlaySndOne(SoundManager.eSoundIndex.BoxBounce, 1.0f);
    }

    public void BoxBounceLightSound()
    {
        SoundManager.Instance().PlaySndOne(SoundManager.eSoundIndex.BoxBounce, lightPitch);
    }
}
