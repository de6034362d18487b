/*
 * A countdown block: a click raises it with 3 turns or lowers it to 0, and the count is written
 * into a child UI Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerGuy : MonoBehaviour
{
    private Click c;
    public int turnsLeft;
    private GameObject canvas;

    // Use this for initialization
    void Start()
    {
        c = gameObject.GetComponent<Click>();
        turnsLeft = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Click.OnMouseDown lowers turnsLeft on each block click and topples this block when it
        // reaches zero.
        gameObject.GetComponentInChildren<Text>().text = turnsLeft.ToString();
    }

    void OnMouseDown()
    {
        c.toggle(true);
        if (c.standing)
        {
            turnsLeft = 3;
        }
        else
        {
            turnsLeft = 0;
        }
    }
}
