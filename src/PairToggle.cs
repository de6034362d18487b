/*
 * Links every block that carries PairToggle, so clicking one toggles all the others and then
 * itself.
 */
using UnityEngine;
using System.Linq;

public class PairToggle : MonoBehaviour
{
    private Objects o;
    public GameObject[] ObjectList;
    public System.Collections.Generic.List<GameObject> pairs;
    private int index;
    private Click c;
    // Use this for initialization
    void Start()
    {
        ObjectList = GameObject.FindGameObjectsWithTag("Block");
        ObjectList = ObjectList.OrderBy(x => x.transform.position.x).ToArray();
        // pairs lists every other PairToggle block; with three paired blocks, each one holds two
        // entries.
        foreach (GameObject obj in ObjectList)
        {
            if (obj.GetComponent<PairToggle>() != null && obj != gameObject)
            {
                pairs.Add(obj);
            }
        }
    }


    void OnMouseDown()
    {
        foreach (GameObject obj in pairs)
        {
            c = obj.GetComponent<Click>();
            c.toggle(true);
        }
        // c was reused in the loop, so it is pointed back at this block's Click before the final
        // toggle.
        c = gameObject.GetComponent<Click>();
        c.toggle(true);
    }
}
