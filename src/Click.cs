/*
 * Drives one block's up/down state. toggle tweens the block between its spawn height and a point
 * two units higher, flips the standing flag, and a frame later asks the camera's Victory whether
 * every block stands. A mouse press plays a bubble sound, runs the block's ReverseNeighbors effect
 * if it has one, and counts down every timer block. Any other standing timer block whose count
 * reaches zero is knocked over. Start must run before toggle, because the heights and the Victory
 * and SoundController references are set there.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using DG.Tweening;

public class Click : MonoBehaviour
{
    private float startHeight;
    private float standingHeight;
    public bool standing;
    private Victory v;
    public GameObject[] ObjectList;
    private int index;
    private SoundController sc;
    public System.Collections.Generic.List<GameObject> timerGuys;
    private TimerGuy tg;
    // Use this for initialization
    void Start()
    {
        v = Camera.main.GetComponent<Victory>();
        sc = Camera.main.GetComponent<SoundController>();
        startHeight = this.transform.position.y;
        standingHeight = this.transform.position.y + 2f;
        standing = false;
        ObjectList = GameObject.FindGameObjectsWithTag("Block");
        // Blocks are sorted left to right by x, so index is this block's position in that row.
        ObjectList = ObjectList.OrderBy(x => x.transform.position.x).ToArray();
        for (int i = 0; i < ObjectList.Length; i++)
        {
            if (ObjectList[i].GetInstanceID() == gameObject.GetInstanceID())
            {
                index = i;
            }
        }
        // Collects every block that carries a TimerGuy, this block included if it has one, for
        // OnMouseDown to count down.
        foreach(GameObject obj in ObjectList)
        {
            if (obj.GetComponent<TimerGuy>() != null)
            {
                timerGuys.Add(obj);
            }
        }
     
    }

    // Update is called once per frame
    void Update()
    {
       
        
    }

    public void bounce(float intensity, float duration)
    {
        // From() makes each tween start at the stretched scale (Y 2, X 1.2 for intensity 1) and
        // spring back to the current scale.
        transform.DOScaleY(2f * intensity, duration).SetEase(Ease.OutElastic).From();
        transform.DOScaleX(1.2f * intensity, duration).SetEase(Ease.OutElastic).From();
    }
  
    
    public void toggle(bool doBounce)
    {
        if (!standing)
        {
            GoToPosition(new Vector3(transform.position.x, standingHeight, transform.position.z),.2f);
        }
        else
        {
            GoToPosition(new Vector3(transform.position.x, startHeight, transform.position.z),.2f);
        }
        if(doBounce) {
            bounce(1f, .8f);
        }
        standing = !standing;
        // The check is deferred a frame, so toggles made by other components during the same input
        // are in place before Victory looks at all blocks.
        StartCoroutine(DetermineVictory());
    }
    IEnumerator DetermineVictory()
    {
        yield return 0;
        if (v.isStanding())
        {
            v.DisplayWin();
        }
        else
        {
            v.DisplayLoss();
        }
    }


    void OnMouseDown()
    {
        sc.PlayBubble();
        if (gameObject.GetComponent<ReverseNeighbors>() != null)
        {
            gameObject.GetComponent<ReverseNeighbors>().Reverse();
        }

        foreach(GameObject obj in timerGuys)
        {
            tg = obj.GetComponent<TimerGuy>();
            if (tg.turnsLeft > 0)
            {
                tg.turnsLeft--;
            }
            // Counts stop at zero. The clicked block is excluded so that its own handlers decide
            // its state; for example, another timer at 1 drops to 0 here and falls if it stands.
            if(tg.turnsLeft == 0 && obj != gameObject)
            {
                Click c = obj.GetComponent<Click>();
                if (c.standing == true)
                {
                    c.toggle(true);
                }
            }
        }

    }

    void GoToPosition(Vector3 target, float time)
    {
        // Z jumps at once, while X and Y ease out over time seconds.
        transform.position = new Vector3(transform.position.x, transform.position.y, target.z);
        transform.DOMoveY(target.y, time, false).SetEase(Ease.OutExpo);
        transform.DOMoveX(target.x, time, false).SetEase(Ease.OutExpo);
    }

    public float GetStartHeight()
    {
        return startHeight;
    }
    public float GetStandingHeight()
    {
        return standingHeight;
    }

}
