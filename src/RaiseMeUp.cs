/*
 * Lets a block raise its lying left and right neighbours in the x-sorted row. Neighbours are
 * raised by a click or by the key for the block's position, but only while the block itself is
 * down. The key then raises the block, while a click toggles it either way.
 */
using UnityEngine;
using System.Linq;

public class RaiseMeUp : MonoBehaviour
{

    GameObject left;
    GameObject right;
    public int index;
    Click leftc;
    Click rightc;
    Click c;
    string key;
    Objects o;
    public GameObject[] ObjectList;
    string[] keys;
    // Use this for initialization
    void Start()
    {
        left = null;
        right = null;
        ObjectList = GameObject.FindGameObjectsWithTag("Block");
        ObjectList = ObjectList.OrderBy(x => x.transform.position.x).ToArray();
        keys = new string[] { "a", "s", "d", "f", "g", "h", "j", "k", "l" };
        c = gameObject.GetComponent<Click>();
        for (int i = 0; i < ObjectList.Length; i++)
        {
            if (ObjectList[i].GetInstanceID() == gameObject.GetInstanceID())
            {
                index = i;
                break;
            }
        }
        // Position 0 answers to "a" and position 2 to "d", following the home-row order in keys.
        key = keys[index];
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
        if (Input.GetKeyDown(key))
        {
            if (!c.standing)
            {
                RaiseMU();
                c.toggle(true);
            }
        }
    }
    public void RaiseMU()
    {
        CheckNeighbors(left, leftc);
        CheckNeighbors(right, rightc);
    }
    void CheckNeighbors(GameObject g, Click gc)
    {
        if (g != null)
        {
            // A neighbour that already stands is left alone, so this never knocks anything down.
            if (!gc.standing)
            {
                gc.toggle(true);
            }
        }
    }
    void OnMouseDown()
    {
        if (!c.standing)
        {
            RaiseMU();
        }
        // A click on a standing block only lowers it; the neighbours are untouched.
        c.toggle(true);
    }
}
