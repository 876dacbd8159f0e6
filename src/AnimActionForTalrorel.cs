/*
 * Drives one animated prop: on enable it may start the hint hand or pick one of three matching
 * sprite sets, and each frame it watches for the spoon to overlap it or for all its child items to
 * be gone. The remaining methods switch related objects on and off, place a few at fixed points
 * and keep one of five lips frames showing; the Animator parameters "torch", "madicen" and "out"
 * tie these steps together.
 */
using UnityEngine;

public class AnimActionForTalrorel : MonoBehaviour
{
    public bool check;
    public bool solution;
    public bool drinkMadicen;
    /// <summary>
    /// count turns nonzero once every watched child is inactive; c holds the sprite-set index
    /// chosen in OnEnable.
    /// </summary>
    int count = 0,c;
    public Sprite[] sol,sol1,sol2,spon;
    public GameObject colid, collar, spoon,hand,madicen,tic;
    public GameObject[] drop,drop1, lips;

    public bool isSafiScene;
    public GameObject elePhant;
    /// <summary>
    /// Lets the spoon overlap set "madicen" only once per component; nothing here sets test back to
    /// true.
    /// </summary>
    bool test = true;
    void Start()
    {

    }
    void OnEnable()
    {
        if (check)
        {
            hand.SetActive(true);
            hand.GetComponent<Animator>().SetBool("torch", true);
        }
        if (solution)
        {
            // Integer Random.Range excludes the upper bound, so c is 0, 1 or 2 and sol, spon, sol1
            // and sol2 need at least three entries; e.g. c = 2 takes the third sprite of every
            // set, so this object, spoon, collar, colid and all six drops match.
            c = Random.Range(0, 3);
            gameObject.GetComponent<SpriteRenderer>().sprite = sol[c];
            spoon.GetComponent<SpriteRenderer>().sprite = spon[c];
            collar.GetComponent<SpriteRenderer>().sprite = sol1[c];
            colid.GetComponent<SpriteRenderer>().sprite = sol1[c];
            drop[0].GetComponent<SpriteRenderer>().sprite = sol2[c];
            drop[1].GetComponent<SpriteRenderer>().sprite = sol2[c];
            drop[2].GetComponent<SpriteRenderer>().sprite = sol2[c];
            drop1[0].GetComponent<SpriteRenderer>().sprite = sol2[c];
            drop1[1].GetComponent<SpriteRenderer>().sprite = sol2[c];
            drop1[2].GetComponent<SpriteRenderer>().sprite = sol2[c];

        }

    }
    void Update()
    {
        if (drinkMadicen)
        {
            if (GetComponent<Collider2D>().bounds.Intersects(spoon.GetComponent<Collider2D>().bounds) && test)
            {
                gameObject.GetComponent<Animator>().SetBool("madicen", true);
                test = false;

            }
        }
        if (check)
        {
            // Children 1 to 11 are tested, so the object needs at least twelve children; child 0
            // is ignored.
            if (!gameObject.transform.GetChild(1).gameObject.activeInHierarchy && !gameObject.transform.GetChild(2).gameObject.activeInHierarchy && !gameObject.transform.GetChild(3).gameObject.activeInHierarchy && !gameObject.transform.GetChild(4).gameObject.activeInHierarchy && !gameObject.transform.GetChild(5).gameObject.activeInHierarchy && !gameObject.transform.GetChild(6).gameObject.activeInHierarchy && !gameObject.transform.GetChild(7).gameObject.activeInHierarchy && !gameObject.transform.GetChild(8).gameObject.activeInHierarchy && !gameObject.transform.GetChild(9).gameObject.activeInHierarchy && !gameObject.transform.GetChild(10).gameObject.activeInHierarchy && !gameObject.transform.GetChild(11).gameObject.activeInHierarchy)
            {
                count++;
            }
            // The first frame all are inactive fires "out"; clearing check stops any further
            // tests.
            if (count != 0)
            {
                
                gameObject.GetComponent<Animator>().SetTrigger("out");
                check = false;
            }
        }

    }
    void Anim()
    {
        colid.SetActive(true);
        // Same fixed point that torch1 uses for drop[0].
        colid.transform.position = new Vector2(1.27f, -3.27f);
        collar.SetActive(true);
        spoon.SetActive(true);
        GetComponent<Collider2D>().enabled = false;
        gameObject.SetActive(false);
    }
    void torch()
    {
        colid.SetActive(true);
        gameObject.transform.parent.gameObject.SetActive(false);
    }
    void Lion()
    {
        // Clears the flag set in Update; since test stays false, the spoon overlap cannot set it
        // again.
        gameObject.GetComponent<Animator>().SetBool("madicen", false);
    }
    void torch1()
    {
        colid.SetActive(true);
        collar.SetActive(true);
        drop[0].SetActive(true);
        drop[0].transform.position = new Vector2(1.27f, -3.27f);
        drop[1].SetActive(true);
        gameObject.SetActive(false);
    }
    void MadicenDragItems()
    {
        colid.SetActive(true);
        gameObject.SetActive(false);
    }
    void MadicenAnim()
    {
        if (isSafiScene)
        {
            elePhant.SetActive(true);
        }
        colid.SetActive(true);
        gameObject.transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
        
    }
    void thingsActive()
    {
        collar.SetActive(true);
    }
    void madicenEnd()
    {
        // Outside that scene the collar comes back at a fixed point and tic is shown; madicen's
        // collider is turned off in both cases.
        if (!isSafiScene)
        {
            collar.SetActive(true);
            collar.transform.position = new Vector2(1.27f, -0.96f);
            tic.SetActive(true);
        }
        madicen.GetComponent<Collider2D>().enabled = false;
        gameObject.SetActive(false);
    }
    void MadicenDringLips()
    {
        // Exactly one of the five lips frames is active: index 1 while drinking, index 3 at the
        // end.
        lips[0].SetActive(false);
        lips[1].SetActive(true);
        lips[2].SetActive(false);
        lips[3].SetActive(false);
        lips[4].SetActive(false);
    }
    void MadicenDringLipsEnd()
    {
        lips[0].SetActive(false);
        lips[1].SetActive(false);
        lips[2].SetActive(false);
        lips[3].SetActive(true);
        lips[4].SetActive(false);

    }
}
