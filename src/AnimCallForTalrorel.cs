/*
 * Holds small step methods that show or hide objects, fire Animator triggers and enable dragging
 * on dressIn; only Awake runs on its own, picking one of two hand sprites unless chek is set.
 */
using UnityEngine;

public class AnimCallForTalrorel : MonoBehaviour
{
    public bool chek;
    public GameObject mainScrool,hand1 ,dressIn,hand;
    public Sprite[] sp;
    public GameObject[] imp,opn;
    void Awake()
    {
        if (!chek)
        {
          // Random.Range(0, 2) gives 0 or 1, so sp needs two entries.
          hand1.GetComponent<SpriteRenderer>().sprite = sp[Random.Range(0,2)];
        }
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    void KeyGameStart()
    {
        imp[0].SetActive(true);
        gameObject.SetActive(false);
    }
    void DressIn()
    {
        dressIn.GetComponent<DragItemForTalrorel>().enabled = true;
        hand.SetActive(true);
    }
    void dressEnd()
    {
        mainScrool.SetActive(true);
    }
    void key()
    {
        mainScrool.SetActive(true);
        // Only the renderer is hidden; the object and its Animator stay active.
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<Animator>().SetBool("right", false);
        gameObject.GetComponent<Animator>().SetBool("left", false);
    }
    void chest()
    {
        hand.SetActive(true);
        mainScrool.GetComponent<SpriteRenderer>().sortingLayerID = 2;
    }
    void impression()
    {
        imp[0].SetActive(false);
        opn[0].GetComponent<Animator>().SetTrigger("open");
    }
    void impression1()
    {
        imp[1].SetActive(false);
        opn[1].GetComponent<Animator>().SetTrigger("open");
    }
    void SounDOn()
    {
        // The isPlaying test keeps repeated calls from restarting the clip.
        if (AppController.isSound && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }
    }



}
