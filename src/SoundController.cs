/*
 * Holds the AudioSources on this object in component order: the first four are bubble sounds and
 * the next four are cheers. PlayBubble and PlayCheers each play one of their four at random. Click
 * plays a bubble on each block click, and Victory plays cheers on a win.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundController : MonoBehaviour
{
    private AudioSource[] sounds;
    private AudioSource bubble1;
    private AudioSource bubble2;
    private AudioSource bubble3;
    private AudioSource bubble4;
    private AudioSource cheers1;
    private AudioSource cheers2;
    private AudioSource cheers3;
    private AudioSource cheers4;

    // Use this for initialization
	void Start () {
        // At least eight AudioSource components are needed, or the index lookups below fail.
        sounds = GetComponents<AudioSource>();
        bubble1 = sounds[0];
        bubble2 = sounds[1];
        bubble3 = sounds[2];
        bubble4 = sounds[3];
        cheers1 = sounds[4];
        cheers2 = sounds[5];
        cheers3 = sounds[6];
        cheers4 = sounds[7];
	}	
    public void PlayBubble()
    {
        // Range(0, 4) yields 0 to 3, one case per bubble clip.
        switch (Random.Range(0, 4))
        {
            case 0:
                bubble1.Play();
                break;
            case 1:
                bubble2.Play();
                break;
            case 2:
                bubble3.Play();
                break;
            case 3:
                bubble4.Play();
                break;
        }
    }

    public void PlayCheers()
    {
        // Same pick as PlayBubble, over the four cheer clips.
        switch (Random.Range(0, 4))
        {
            case 0:
                cheers1.Play();
                break;
            case 1:
                cheers2.Play();
                break;
            case 2:
                cheers3.Play();
                break;
            case 3:
                cheers4.Play();
                break;
        }
    }
}
