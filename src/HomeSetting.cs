/*
 * Hides home and bar while this panel is active and restores them when it closes, unless test is
 * set; with torchBar the bar stays hidden after closing, since that check runs last. Tapping cross
 * with test1 set closes the panel.
 */
using UnityEngine;

public class HomeSetting : MonoBehaviour
{
    public GameObject home, cross,bar;
    public bool test,test1,torchBar;
    void OnEnable()
    {
        if (!test)
        {
            home.SetActive(false);
            bar.SetActive(false);
        }
    }
    void OnDisable()
    {
        if (!test)
        {
            home.SetActive(true);
            bar.SetActive(true);
        }
        if (torchBar)
        {
            bar.SetActive(false);
        }
       
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (test && Utility.isClicked_2D(gameObject.GetComponent<Collider2D>()))
        {

        }
        if (test1 && Utility.isClicked_2D(cross.GetComponent<Collider2D>()))
        {
            gameObject.SetActive(false);

        }

    }
}
