/*
 * Picks one of the first three AudioSource components on this object at random and plays it once
 * at start.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {

    private AudioSource[] sounds;
    private AudioSource summer;
    private AudioSource getLucky;
    private AudioSource power;

	// Use this for initialization
	void Start () {
        sounds = gameObject.GetComponents<AudioSource>();
        summer = sounds[0];
        getLucky = sounds[1];
        power = sounds[2];
        // Random.Range with int arguments excludes the upper bound, giving 0, 1 or 2, one per
        // track.
        switch (Random.Range(0, 3))
        {
            case 0:
                summer.Play();
                break;
            case 1:
                getLucky.Play();
                break;
            case 2:
                power.Play();
                break;
        }

	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
