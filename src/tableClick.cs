/*
 * A tap on this table spawns the AnimTable prefab at its position with particles and sound. In
 * mini mode that happens only when MiniController reports level levlNo as 1; otherwise winIt is
 * shown and a tap opens winItDialog. Outside mini mode a tap is ignored while
 * MiniController.isWinItOn or MudController.isMiniGameOn is set.
 */
using UnityEngine;

public class tableClick : MonoBehaviour {

    public GameObject AnimTable;
    public GameObject winItDialog;
    public GameObject winIt;
    public int levlNo;
    public bool mini;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (mini)
        {
            if (MiniController.getLevelStatus(levlNo) == 1)
            {
                winIt.SetActive(false);
                if (Utility.isClicked_2D(GetComponent<Collider2D>()))
                {
                    Click();
                }
            }
            else
            {
                winIt.SetActive(true);
                if (Utility.isClicked_2D(gameObject.GetComponent<Collider2D>()))
                {
                    winItDialog.SetActive(true);
                }
            }

        }
        if (!mini)
        {
            if (Utility.isClicked_2D(GetComponent<Collider2D>()) && !MiniController.isWinItOn && !MudController.isMiniGameOn)
            {
                Click();
            }
        }
    }

    public void Click()
    {
        Instantiate(AnimTable, transform.position, new Quaternion(0, 0, 0, 0));
        ShowParticles.ClickCall(transform.position);
        if (AppController.isSound)
        {
            GetComponent<AudioSource>().Play();

        }
    }

}
