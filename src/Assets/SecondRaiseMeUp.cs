/*
 * Finds the blocks directly left and right of this one by sorting every Block-tagged object by x
 * position. When this block is clicked while its Click is not standing, it calls toggle(true) on
 * each existing neighbor that is also not standing.
 */
using UnityEngine;
using System.Linq;

public class SecondRaiseMeUp : MonoBehaviour
{
    private GameObject left;
    private GameObject right;
    public int index;
    private Click leftc;
    private Click rightc;
    private Click c;
    private Objects o;
    public GameObject[] ObjectList;
    // Start is called before the first frame update

    void Start()
    {
        left = null;
        right = null;

        ObjectList = GameObject.FindGameObjectsWithTag("Block");
        // Sorting by x makes adjacent array entries spatial neighbors: blocks at x = 3, -1, 5
        // become -1, 3, 5, so the block at 3 gets index 1, with left at -1 and right at 5.
        ObjectList = ObjectList.OrderBy(x => x.transform.position.x).ToArray();
        
        c = gameObject.GetComponent<Click>();

        for (int i = 0; i < ObjectList.Length; i++)
        {
            if(ObjectList[i].GetInstanceID() == gameObject.GetInstanceID())
            {
                index = i;
                break;
            }
        }

        // The first and last blocks in the sorted order have only one neighbor, and the missing
        // side stays null.
        if (index - 1 >= 0)
        {
            left = ObjectList[index - 1];
            leftc = left.GetComponent<Click>();
        }
        if (index + 1 < ObjectList.Length)
        {
            right = ObjectList[index + 1];
            rightc = right.GetComponent<Click>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        if (!c.standing)
        {
            RaiseMU();
        }
    }

    public void RaiseMU()
    {
        CheckNeighbors(left, leftc);
        CheckNeighbors(right, rightc);
    }

    void CheckNeighbors(GameObject g, Click gc)
    {
        // The null test runs first because gc is null whenever g is, so reading gc.standing would
        // fail at an edge block.
        if (g != null && !gc.standing)
        {
            gc.toggle(true);
        }
    }
}
