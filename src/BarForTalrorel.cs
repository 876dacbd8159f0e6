using UnityEngine;

public class BarForTalrorel : MonoBehaviour
{
    public GameObject mainBar,cross,p1,p2,dressTic;
    public bool check,partical,dressCheck;

    private float timer;

    void OnEnable()
    {
        // mainBar is hidden again each time this is enabled.
        mainBar.SetActive(false);


    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(check){
            timer += Time.deltaTime;
            if (timer > 1f)
            {
                mainBar.SetActive(true);
                check = false;
                timer = 0f;
            }

        }
        // The cross is only checked while check is false. Setting check makes the timer above
        // count, and mainBar shows once the timer passes 1 s; then check clears again.
        if (!check && Utility.isClicked_2D(cross.GetComponent<Collider2D>()))
        {
            check = true;
            // Moves this object to x = -8.91 in world space.
            gameObject.transform.position = new Vector3(-8.91f, 0, 0);
            p1.SetActive(true);
            p2.SetActive(true);
            if (dressCheck)
            {
                dressTic.SetActive(true);
            }    
        }

    }
    void Anim()
    {
        cross.SetActive(true);
    }
}
