using UnityEngine;

/// <summary>
/// Holds a turn count in a public field; this class never reads or changes it.
/// </summary>
public class GlobalTurns : MonoBehaviour {

    public int turnsLeft;
    private GameObject numTurns;

	// Use this for initialization
	void Start () {
	
	}
}
