using UnityEngine;

public class AnimForTalrorel : MonoBehaviour
{
    public GameObject wareAble,partical;
    public Vector3 pos;
    private float time;
    public bool test,test1;

    void OnEnable()
    {
        // Restarts the grow-in from zero scale each time this is enabled.
        time = 0f;
        transform.localPosition = new Vector3(-3.41f, 0f, 0f);
        transform.localScale = new Vector3(0f, 0f, 0f);
    }
   
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Frame-based step. time passes 1 after 15 frames and 2 after about 29. Between 1 and 2,
        // Lerp clamps, so the object holds at the target.
        time += 0.07f;
        if (time < 2f)
        {
          
            if (AppController.isSound && !GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }

            // Overrides the localPosition set in OnEnable with a lerp that starts at
            // OnClickForTalrorel.iniPos.
            transform.localPosition = Vector3.Lerp(OnClickForTalrorel.iniPos, wareAble.transform.localPosition, time);
            transform.localScale = Vector3.Lerp(new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), time);

        }
        if (time > 1f)
        {
            if (test)
            {                
                partical.SetActive(true);
            }
            if (test1)
            {
                partical.SetActive(true);
                partical.transform.position = pos;
            }
           
            // This runs on every frame after time passes 1, not once. The worn item shows and takes
            // this object's sprite.
            wareAble.SetActive(true);
            wareAble.GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
        }
        if (time > 2f)
        {
            gameObject.SetActive(false);

        }

    }
}
