using UnityEngine;
using System.Linq;

public class Objects : MonoBehaviour {

    public GameObject[] ObjectList;
	// Use this for initialization
	void Start () {
	
        ObjectList = GameObject.FindGameObjectsWithTag("Block");
        // Victory reads this left-to-right list to test whether every block stands.
        ObjectList = ObjectList.OrderBy(x => x.transform.position.x).ToArray();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
