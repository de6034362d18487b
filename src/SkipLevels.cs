/*
 * Keys on the Victory object for moving between levels: "2" loads the next level, "1" the previous
 * one, and "r" restarts.
 */
using UnityEngine;

public class SkipLevels : MonoBehaviour {

    private Victory v;
    public string nextLevel;
    public string prevLevel;
    public string restart;
	// Use this for initialization
	void Start () {
        // Victory must sit on this same GameObject, or the key handlers have nothing to call.
        v = gameObject.GetComponent<Victory>();
        nextLevel = "2";
        prevLevel = "1";
        restart = "r";
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(nextLevel))
        {
            v.NextLevel();
        }
        if (Input.GetKeyDown(prevLevel))
        {
            v.PreviousLevel();
        }
        if (Input.GetKeyDown(restart))
        {
            v.RestartLevel();
        }
	}
}
