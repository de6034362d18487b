/*
 * A shield block shown by material: material 0 while raised and shielded, material 1 otherwise. A
 * click toggles the block and sets the shield to match its new standing state.
 */
using UnityEngine;

public class OldShielded : MonoBehaviour
{
    public bool shielded;
    private Click c;

    private MeshRenderer mr;
    public Material[] materials;

    // Use this for initialization
    void Start()
    {
        shielded = false;
        c = gameObject.GetComponent<Click>();
        mr = gameObject.GetComponent<MeshRenderer>();
        mr.material = materials[1];
    }

    // Update is called once per frame
    void Update()
    {

    }

    public bool getShielded()
    {
        return shielded;
    }

    public void setShielded(bool shield)
    {
        shielded = shield;
        // Turning the shield on through this setter leaves the material unchanged; only
        // OnMouseDown switches to material 0.
        if (!shield)
        {
            mr.material = materials[1];
        }
    }
    void OnMouseDown()
    {
        c.toggle(true);
        if (c.standing)
        {
            mr.material = materials[0];
            shielded = true;
        }
        else
        {
            mr.material = materials[1];
            shielded = false;
        }
    }
}
