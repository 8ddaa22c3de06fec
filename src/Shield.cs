/*
 * Holds a shield prop on the player and removes itself on failure or on EndShield. OnHitFire, when
 * the game is not strong and the player is not rushing, clears the obstacle through the spawner
 * and ends the shield.
 */
using UnityEngine;

public class Shield : MonoBehaviour
{
	private ObstacleSpawner obstacleSpawner;
	private Player player;
	void Start ()
	{
		EventManager.OnFailed += OnFailed;
	}
	
	void OnDestroy(){
		EventManager.OnFailed -= OnFailed;
	}
	public void Init (Player player)
	{
		this.obstacleSpawner = player.game.obstacleSpawner;
		this.player = player;
	}

	private void OnHitFire (GameObject fire)
	{
		if(!Service.getInstance().game_isStrong()&&player.GetState()!=PlayerState.Rush){
		Obstacle obstacle = fire.GetComponent<Obstacle> ();
		if (obstacle) {
			obstacle.ShowEffect ();
		}
		obstacleSpawner.DestroyObstacle (fire);
		Destroy (gameObject);
		}
	}

	private void OnFailed ()
	{	
		Destroy (gameObject);
	}
	
	public void EndShield(){
		Destroy (gameObject);
	}
}
