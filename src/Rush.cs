/*
 * Plays a rush particle effect. After Init's time, or at once on OnStopRush, it stops emitting,
 * waits one particle lifetime so the particles already emitted can finish, and then destroys
 * itself.
 */
using UnityEngine;
using System.Collections;

public class Rush : MonoBehaviour
{
	private float rushTime;

	void Start ()
	{
		EventManager.OnStopRush += OnStopRush;
	}

	void OnDestroy(){
		EventManager.OnStopRush -= OnStopRush;
	}

	public void Init (float rushTime)
	{
		this.rushTime = rushTime;
		StartCoroutine (rushCoroutine ());
	}

	private IEnumerator rushCoroutine ()
	{
		yield return new WaitForSeconds (rushTime);
		gameObject.particleSystem.Stop ();
		yield return new WaitForSeconds (gameObject.particleSystem.startLifetime);
		Destroy (gameObject);
	}

	public void OnStopRush ()
	{
		StartCoroutine (StopRushCoroutine ());
	}

	private IEnumerator StopRushCoroutine ()
	{
		// Without a particle system, the object is destroyed at once.
		if (gameObject.particleSystem != null) {
			gameObject.particleSystem.Stop ();
			yield return new WaitForSeconds (gameObject.particleSystem.startLifetime);
		}
		Destroy (gameObject);
		yield return null;
	}
}
