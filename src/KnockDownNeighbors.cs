/*
 * Lets a block knock down its standing left and right neighbours in the x-sorted row, either by
 * mouse or by the home-row key for its position. A shielded neighbour loses its shield instead of
 * falling. The key acts only while this block is down and then raises it, whereas a click always
 * toggles the block.
 */
using UnityEngine;
using System.Linq;

public class KnockDownNeighbors : MonoBehaviour
{

    public GameObject left;
    public GameObject right;
    public int index;
    Click leftc;
    Click rightc;
    Click c;
    string key;
    string[] keys;
    Objects o;
    public GameObject[] ObjectList;
    private Shielded sh;
    // Use this for initialization
    void Start()
    {
        ObjectList = GameObject.FindGameObjectsWithTag("Block");
        ObjectList = ObjectList.OrderBy(x => x.transform.position.x).ToArray();
        keys = new string[]{ "a", "s", "d","f","g","h","j","k","l" };
        c = gameObject.GetComponent<Click>();
        for (int i = 0; i < ObjectList.Length; i++)
        {
            if (ObjectList[i].GetInstanceID() == gameObject.GetInstanceID())
            {
                index = i;
            }
        }
        // The keys array covers nine positions, so position 0 answers to "a" and position 8 to
        // "l".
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
                KDNeighbors();
                c.toggle(true);
            }
        }
    }
    void OnMouseDown()
    {
        if (!c.standing)
        {
            KDNeighbors();

        } 
        // This runs even when the block stands, so clicking a raised block lowers it without
        // touching its neighbours.
        c.toggle(true);
    }

    public void KDNeighbors()
    {
        CheckNeighbors(left, leftc);
        CheckNeighbors(right, rightc);
    }

    void CheckNeighbors(GameObject g, Click gc)
    {
        if (g != null)
        {
            // Only standing neighbours are affected; a neighbour that is down stays down.
            if (gc.standing)
            {
                sh = g.GetComponent<Shielded>();
                if (sh != null && sh.getShielded())
                {
                    sh.setShielded(false);
                }
                else
                {
                    gc.toggle(true);
                }
            }
        }
    }
}
