/*
 * Sets the renderer's sorting layer and order, then picks a random fleeks material every
 * changeTiming seconds.
 */
using UnityEngine;

public class subParticles : MonoBehaviour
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
		// The upper bound is exclusive, so every index picked stays inside fleeks.
		GetComponent<ParticleSystem>().GetComponent<Renderer>().material = fleeks [Random.Range (0, fleeks.Length)];
	}
}
