using UnityEngine;

public class SnapBack : MonoBehaviour {

    public Vector3 startPosition;
	// Use this for initialization
	void Start () {
        // Records the position at start; this class does nothing more with it.
        startPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
