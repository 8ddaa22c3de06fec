/*
 * Destroys its own object when OnEnd is called.
 */
using UnityEngine;

public class PorpEffect : MonoBehaviour
{

	void Start ()
	{
	
	}

	public void OnEnd ()
	{
		Destroy (gameObject);
	}
}
