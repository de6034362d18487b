/*
 * Win check and level navigation, placed on the camera. Click coroutines call isStanding a frame
 * after each toggle. When every block in the Objects list stands, DisplayWin plays the particles
 * and cheers, then loads the next level two seconds later. Levels load by build index, with bounds
 * checks at each end.
 */
using UnityEngine;
using System.Collections;

public class Victory : MonoBehaviour
{

    private Objects o;
    private Click c;
    private int currentLevel;
    private GameObject p;
    private GameObject[] particles;
    private ParticleSystem ps;
    private SoundController sc;

    // Use this for initialization
    void Start()
    {
        o = gameObject.GetComponent<Objects>();
        currentLevel = Application.loadedLevel;
        particles = GameObject.FindGameObjectsWithTag("particle");
        sc = gameObject.GetComponent<SoundController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Space skips to the next level at any time.
        if (Input.GetKeyDown("space"))
        {
            NextLevel();
        }
    }

    public bool isStanding()
    {
        // An empty list counts as a win, because the loop finds no lying block and falls through
        // to true.
        for (int i = 0; i < o.ObjectList.Length; i++)
        {
            c = o.ObjectList[i].GetComponent<Click>();
            if (!c.standing)
            {
                return false;
            }
        }
        return true;
    }

    public void DisplayWin()
    {
        Debug.Log("You totes did it!");

        foreach (GameObject obj in particles)
        {
            ps = obj.GetComponent<ParticleSystem>();
            // Simulate(0.1f) advances each system a tenth of a second before playing, so particles
            // are already visible on the first frame.
            ps.Simulate(0.1f);
            ps.Play();
        }
        StartCoroutine(WaitThenNext());
        sc.PlayCheers();
    }
    public void DisplayLoss()
    {

    }

    public void NextLevel()
    {

        // On the last level, for example index 4 of 5, nothing loads.
        if (currentLevel + 1 < Application.levelCount)
        {
            Application.LoadLevel(currentLevel + 1);
        }
    }
    public void PreviousLevel()
    {
        if (currentLevel - 1 >= 0)
        {
            Application.LoadLevel(currentLevel - 1);
        }
    }
    public void RestartLevel()
    {
        Application.LoadLevel(currentLevel);
    }
    IEnumerator WaitThenNext()
    {
        yield return new WaitForSeconds(2);
        NextLevel();
    }



}
