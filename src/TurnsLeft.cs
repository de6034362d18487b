using UnityEngine;

public class TurnsLeft : MonoBehaviour {

    public int turnsLeft;
	// Use this for initialization
	void Start () {
        // Start sets 2, overriding any inspector value.
        turnsLeft = 2;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
