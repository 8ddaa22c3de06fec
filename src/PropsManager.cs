/*
 * Attaches prop effects to the player. Each Use method instantiates a prefab, parents it at the
 * player's local origin and sets up its component. The static Instance is set in Start, so it is
 * null to any caller that runs before then.
 */
using UnityEngine;

public class PropsManager : MonoBehaviour
{
	public GameObject magnetPrefab;
	public GameObject shieldPrefab;
	public GameObject rushPrefab;

	private static PropsManager _instance;
	public static PropsManager Instance{
		get{
			return _instance;
		}
	}

	void Start ()
	{
		_instance = this;
	}

	/// <summary>
	/// Uses the magnet.
	/// </summary>
	/// <param name="player">Player.</param>
	public void UseMagnet (Player player)
	{	
		GameObject obj = Instantiate (magnetPrefab) as GameObject;
		if (obj) {
			obj.transform.parent = player.transform;
			obj.transform.localPosition = Vector3.zero;
			Magnet magnet = obj.GetComponent<Magnet> ();
			if (magnet) {
				// The magnet spans from the building's x point at -1 to the one at 1, at the
				// building's floor spacing.
				magnet.Init (player.game.buildingSpwaner.getXPoint(-1), player.game.buildingSpwaner.getXPoint(1), player.game.buildingSpwaner.heightBetweenFloor);
			}
		}
	}

	/// <summary>
	/// Uses the rush.
	/// </summary>
	/// <param name="player">Player.</param>
	/// <param name="rushTime">Rush time.</param>
	public void UseRush (Player player, float rushTime)
	{
		GameObject obj = Instantiate (rushPrefab) as GameObject;
		if (obj) {
			obj.transform.parent = player.transform;
			obj.transform.localPosition = Vector3.zero;
			Rush rush = obj.GetComponent<Rush> ();
			if (rush) {
			}
		}
	}

	/// <summary>
	/// Uses the shield.
	/// </summary>
	/// <param name="player">Player.</param>
	public void UseShield (Player player)
	{
		GameObject obj = Instantiate (shieldPrefab) as GameObject;
		if (obj) {
			obj.transform.parent = player.transform;
			obj.transform.localPosition = Vector3.zero;
			Shield shield = obj.GetComponent<Shield> ();
			// The player keeps the shield so that its next DJ_2 to DJ_4 hit ends the shield
			// instead of passing to Service.
			if (shield) {
				shield.Init (player);
				player.SetShield(shield);
			}
		}
	}
}
