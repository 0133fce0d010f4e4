/*
 * Plays one of three assigned audio sources by index: 0 achievement, 1 build, 2 placement; any
 * other value plays nothing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource achievementSound;
    public AudioSource buildSound;
    public AudioSource posSound;

    public void PlaySound(int sound)
    {
        if(sound == 0)
        {
            achievementSound.Play();
        }else if(sound == 1)
        {
            buildSound.Play();
        }else if(sound == 2)
        {
            posSound.Play();
        }
    }
}
