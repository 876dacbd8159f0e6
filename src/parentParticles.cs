/*
 * Sets the renderer's sorting, then swaps in a random fleeks material every changeTiming seconds.
 */
using UnityEngine;

public class parentParticles : MonoBehaviour
{
	public string sortingLayerName;
	public int sortOrder;
	public Material[] fleeks;
	public float changeTiming;
	void Start ()
	{
		GetComponent<Renderer>().sortingLayerName = sortingLayerName;
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = sortOrder;
		InvokeRepeating ("ChnageMaterial", 0, changeTiming);
	}
	
	void ChnageMaterial ()
	{
		// Integer Random.Range excludes its upper bound, so three materials give index 0, 1 or 2.
		GetComponent<ParticleSystem>().GetComponent<Renderer>().material = fleeks [Random.Range (0, fleeks.Length)];
	}
}
