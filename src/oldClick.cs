/*
 * Block state like Click's, but toggling snaps the block straight to its spawn or raised height
 * instead of tweening. Each block also listens for the home-row key at its x-sorted position.
 * Click handling (bubble sound, ReverseNeighbors, timer countdown) and the one-frame-delayed win
 * check match Click.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using DG.Tweening;

public class oldClick : MonoBehaviour
{

    public float startHeight;
    public float standingHeight;
    string key;
    public bool standing;
    private Victory v;
    string[] keys;
    public GameObject[] ObjectList;
    private int index; 
    private SoundController sc;
    public System.Collections.Generic.List<GameObject> timerGuys;
    private TimerGuy tg;
    // Use this for initialization
    void Start()
    {
        keys = new string[]{ "a", "s", "d","f","g","h","j","k","l" };
        v = Camera.main.GetComponent<Victory>();
        sc = Camera.main.GetComponent<SoundController>();
        startHeight = this.transform.position.y;
        standingHeight = this.transform.position.y + 2f;
        standing = false;
        ObjectList = GameObject.FindGameObjectsWithTag("Block");
        ObjectList = ObjectList.OrderBy(x => x.transform.position.x).ToArray();
        for (int i = 0; i < ObjectList.Length; i++)
        {
            if (ObjectList[i].GetInstanceID() == gameObject.GetInstanceID())
            {
                index = i;
            }
        }
        foreach(GameObject obj in ObjectList)
        {
            if (obj.GetComponent<TimerGuy>() != null)
            {
                timerGuys.Add(obj);
            }
        }
        // key comes from the nine-entry keys array by row position, so the leftmost block answers
        // to "a".
        key = keys[index];

    }

    // Update is called once per frame
    void Update()
    {

        // This key toggles in either direction, unlike the neighbour scripts' keys, which act only
        // on a lying block.
        if (Input.GetKeyDown(key))
        {   
            toggle(true);
        }
    }

    public void bounce(float intensity, float duration)
    {
        // A milder squash than Click's: for intensity 1, the Y scale starts at 1.3 and X at 0.8.
        transform.DOScaleY(1.3f * intensity, duration).SetEase(Ease.OutElastic).From();
        transform.DOScaleX(.8f * intensity, duration).SetEase(Ease.OutElastic).From();
    }
  
    
    public void toggle(bool doBounce)
    {
        if (!standing)
        {
            this.transform.position = new Vector3(transform.position.x, standingHeight, transform.position.z);
        }
        else
        {
            this.transform.position = new Vector3(transform.position.x, startHeight, transform.position.z);
        }
        if(doBounce) {
            bounce(1f, .8f);
        }
        standing = !standing;
        StartCoroutine(DetermineVictory());
    }
    IEnumerator DetermineVictory()
    {
        // Waits a frame so that other toggles from the same input are in place before Victory
        // checks every block.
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
    public string getKey()
    {
        return key;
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
            if(tg.turnsLeft == 0 && obj != gameObject)
            {
                // Timer blocks are toggled through their Click component, not through oldClick.
                Click c = obj.GetComponent<Click>();
                if (c.standing == true)
                {
                    c.toggle(true);
                }
            }
        }

    }

}
