using UnityEngine;

/// <summary>
/// Start and Update are empty; this component adds no runtime behaviour on its own.
/// </summary>
public class JuiceDrop : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}
   
	
	// Update is called once per frame
	void Update () {
	
	}

    
}
