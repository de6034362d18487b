/*
 * Flips both neighbours of a block in the x-sorted row, with special handling for timer and
 * shielded neighbours. Reverse is called from Click.OnMouseDown on every click of this block. It
 * is also called from this block's key, but only while the block is down. This class's own
 * OnMouseDown only toggles the block.
 */
using UnityEngine;
using System.Linq;

public class ReverseNeighbors : MonoBehaviour {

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
    private TimerGuy tg;
    private Shielded sh;
	// Use this for initialization
	void Start () {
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
	void Update () {
        if (Input.GetKeyDown(key))
        {
            if(!c.standing) {
            Reverse();
            c.toggle(true);
            }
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
    void OnMouseDown()
    {
        c.toggle(true);
    }

    /// <summary>
    /// A neighbour with TimerGuy is handled as a timer even if it also has Shielded; a plain
    /// neighbour simply flips.
    /// </summary>
    void CheckNeighbors(GameObject g, Click gc)
    {
        tg = g.GetComponent<TimerGuy>();
        sh = g.GetComponent<Shielded>();
        if (tg != null)
        {
            CheckTimer(g, gc);
        } 

          else if (sh != null){
                CheckShielded(g, gc);
        } 
            else
            {
                gc.toggle(true);
            }
        
    }

    void CheckTimer(GameObject g, Click gc)
    {
        // A timer showing 1 is left untouched. Otherwise it flips and gets 4 turns if raised. On a
        // click, Click.OnMouseDown counts timers down right after Reverse, so the neighbour then
        // shows 3, the same as a direct click gives.
        if (tg.turnsLeft != 1)
        {
            gc.toggle(true);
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
        // An intact shield absorbs the flip: it breaks, and the neighbour keeps its state.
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
