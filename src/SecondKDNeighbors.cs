/*
 * Clicking a lying block knocks down its standing neighbours in the x-sorted row, and shields
 * absorb the hit. Unlike KnockDownNeighbors, it never toggles the block itself and has no key
 * binding.
 */
using UnityEngine;
using System.Linq;

public class SecondKDNeighbors : MonoBehaviour
{

    public GameObject left;
    public GameObject right;
    public int index;
    Click leftc;
    Click rightc;
    Click c;
    Objects o;
    public GameObject[] ObjectList;
    private Shielded sh;
    void Start()
    {
        ObjectList = GameObject.FindGameObjectsWithTag("Block");
        ObjectList = ObjectList.OrderBy(x => x.transform.position.x).ToArray();
        // Finds this block's position in the sorted row, which decides which blocks count as left
        // and right.
        for (int i = 0; i < ObjectList.Length; i++)
        {
            if (ObjectList[i].GetInstanceID() == gameObject.GetInstanceID())
            {
                index = i;
            }
        }
        c = gameObject.GetComponent<Click>();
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
            // Clicking a block that already stands does nothing here.
            KDNeighbors();

        } 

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
            if (gc.standing)
            {
                sh = g.GetComponent<Shielded>();
                // A shielded neighbour stays up but loses its shield, so a second knock will
                // topple it.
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
