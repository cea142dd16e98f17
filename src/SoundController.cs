/*
 * Plays the menu music or a button click through two AudioSources set from outside.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public AudioSource MenuMusic;
    public AudioSource ButtonClick;

    public void MenuMusicPlay()
    {
        MenuMusic.Play();
    }

    public void ButtonClickPlay()
    {
        ButtonClick.Play();
    }
}
