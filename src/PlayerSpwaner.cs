/*
 * Creates the player for the role that Service marks as current, above the first floor at the
 * spawner's x, and parents it to the spawner. Any previous player is destroyed first.
 */
using UnityEngine;

public class PlayerSpwaner : MonoBehaviour
{
	public GameObject playerPrefab;
	public Transform spwanPoint;
	public GameObject[] playerPrefabs;

	private GameObject curPlayer;

	void Start ()
	{
	}

	public Player SpawnPlayer(float firstFloorHeight){
		Player player = null;
		if (curPlayer != null) {
			Destroy (curPlayer);
			curPlayer = null;
		}
		// The height comes from playerPrefab's collider, whatever prefab is chosen below.
		float posY = firstFloorHeight + playerPrefab.GetComponent<BoxCollider2D>().size.y;
		float posX = transform.position.x;
		Vector3 pos = new Vector3 (posX, posY, 0);
		foreach(GameObject obj in playerPrefabs){
			if(obj){
				player = obj.GetComponent<Player>();
				if(player && player.id==Service.getInstance().p_getCurRId()){
					curPlayer = Instantiate (obj, pos, Quaternion.identity) as GameObject;
					RoleInfo.setUseNewRole(player.id);
					break;
				}
			}
		}
			
		// Clearing this keeps a prefab's Player from the search from being returned when nothing
		// matched; in that case null is returned.
		player = null;
		if (curPlayer) {
			player = curPlayer.GetComponent<Player>();
			curPlayer.transform.parent = this.transform;
		}
		return player;
	}

	public void DestroyPlayer ()
	{
		if (curPlayer != null) {
			Destroy (curPlayer);
		}
	}
}
