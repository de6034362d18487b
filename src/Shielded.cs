/*
 * Shield state for a block, shown by two child objects named Shield and BrokenShield, both hidden
 * at start. A click toggles the block and, if it ends up standing, turns the shield on and shows
 * the Shield icon. Knock-down handlers call setShielded(false), which shows the broken icon.
 */
using UnityEngine;

public class Shielded : MonoBehaviour {

    public bool shielded;
    private Click c;
    private Transform shieldIcon;
    private Transform brokenShield;

	// Use this for initialization
	void Start () {
        shielded = false;
        c = gameObject.GetComponent<Click>();
        shieldIcon = transform.Find("Shield");
        brokenShield = transform.Find("BrokenShield");
        shieldIcon.gameObject.SetActive(false);
        brokenShield.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public bool getShielded()
    {
        return shielded;
    }

    public void setShielded(bool shield) {
        shielded = shield;
        // Only clearing refreshes the icons here; ActivateShield sets the flag first and then
        // refreshes.
        if (!shield)
        {
            ChangeShield();
        }
    }
    public void ActivateShield()
    {
        setShielded(true);
        ChangeShield();
    }

    void OnMouseDown()
    {
        c.toggle(true);
        // Lowering the block leaves the shield flag and icons as they were.
        if (c.standing)
        {
            ActivateShield();
        }
    }

    void ChangeShield()
    {
        if (shielded)
        {
            shieldIcon.gameObject.SetActive(true);
            brokenShield.gameObject.SetActive(false);
        }
        else
        {
            brokenShield.gameObject.SetActive(true);
            shieldIcon.gameObject.SetActive(false);
        }
    }
}
