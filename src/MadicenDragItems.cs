/*
 * Touch-drag item that slides back to where it was at load once released: the overlap test with
 * colid leads to nothing, so a drop changes no state. On reaching home it restarts its return
 * timer and, if tourch is set, hides its first child.
 */
using UnityEngine;

public class MadicenDragItems : MonoBehaviour
{

    public GameObject colid;
    Vector2 offset;
    Vector3 initialPosition;
    Vector3 bagFinal, bagIni;
    bool detaced;
    float time, time1;
    bool stone;
    public bool tourch;
    void Awake()
    {
        initialPosition = gameObject.transform.position;
        stone = true;
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (detaced)
        {
            
            if (colid.GetComponent<Collider2D>().bounds.Intersects(gameObject.GetComponent<Collider2D>().bounds) && stone)
            {

            }
        }
        if (!detaced)
        {

            
            time += Time.deltaTime;
            if (time < 3f)
            {
                // Accumulated time is the Lerp factor, clamped at 1; if the item is grabbed again
                // before it arrives, time is kept, so the next return starts further along.
                gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, initialPosition, time);

            }
            if (gameObject.transform.position == initialPosition)
            {
                time = 0f;
                if (tourch)
                {
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
                

            }
        }
        dragStrat(gameObject);
    }
    void dragStrat(GameObject play)
    {
        if (Utility.isTouched())
        {
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                if (play.GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    // offset is the object position minus the touch point, keeping the same grab
                    // point under the finger while it moves.
                    offset = new Vector2(play.transform.position.x - Utility.getPositionVector2().x, play.transform.position.y - Utility.getPositionVector2().y);
                    detaced = true;
                }
            }
            if (detaced)
            {
                play.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y);
            }
        }
        // The Ended check sits outside the isTouched test, so it does not depend on that result.
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended)
        {
            if (detaced)
            {
                detaced = false;
            }
        }

    }
}
