using UnityEngine;

public class NormalGuy : MonoBehaviour {

    private Click c;

	// Use this for initialization
	void Start () {
        c = gameObject.GetComponent<Click>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Plain block: a click flips only this block.
    /// </summary>
    void OnMouseDown()
    {
        c.toggle(true);
    }
}
