/*
 * Uses the same x-sorted neighbor lookup, but a click on a non-standing block reverses each
 * neighbor with per-type rules. A neighbor with a TimerGuy is toggled only when turnsLeft is not
 * 1, and its counter is then set from the new state. A Shielded neighbor loses its shield instead
 * of toggling, and any other neighbor is simply toggled. TimerGuy is checked before Shielded, so a
 * block with both components follows the timer rule.
 */
using UnityEngine;
using System.Linq;

public class SecondRevNeighbors : MonoBehaviour
{
    private GameObject left;
    private GameObject right;
    public int index;
    private Click leftc;
    private Click rightc;
    private Click c;
    private Objects o;
    public GameObject[] ObjectList;

    private TimerGuy tg;
    private Shielded sh;

    // Start is called before the first frame update

    void Start()
    {
        left = null;
        right = null;

        ObjectList = GameObject.FindGameObjectsWithTag("Block");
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
            Reverse();
        }
    }

    public void Reverse()
    {
        if (left != null)
        {
            CheckNeighbors(left, leftc);
        }
        if (right != null)
        {
            CheckNeighbors(right, rightc);
        }
    }

    void CheckNeighbors(GameObject g, Click gc)
    {
        // tg and sh are shared fields that are overwritten for each neighbor. CheckTimer and
        // CheckShielded read them, so those helpers are only valid right after this assignment.
        tg = g.GetComponent<TimerGuy>();
        sh = g.GetComponent<Shielded>();

        if (tg != null)
        {
            CheckTimer(g, gc);
        }
        else if (sh != null)
        {
            CheckShielded(g, gc);
        }
        else
        {
            gc.toggle(true);
        }
    }

    void CheckTimer(GameObject g, Click gc)
    {
        // A timer neighbor with exactly one turn left is not changed at all.
        if (tg.turnsLeft != 1)
        {
            gc.toggle(true);
            // The counter follows the state after the toggle: if the neighbor ends up standing,
            // turnsLeft is set to 4, and if it falls, it is set to 0.
            if (gc.standing)
            {
                tg.turnsLeft = 4;
            }
            else
            {
                tg.turnsLeft = 0;
            }
        }
    }

    void CheckShielded(GameObject g, Click gc)
    {
        // The shield absorbs one reversal: the first one only clears the shield, and a later one
        // toggles the block.
        if (sh.getShielded())
        {
            sh.setShielded(false);
        }
        else
        {
            gc.toggle(true);
        }
    }
}
