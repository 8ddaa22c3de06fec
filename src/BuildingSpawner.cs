using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds one play field's floors, from floor 1 upwards, and its side walls, so that both always
/// reach above the top of the screen, and gives back those that sank below the bottom. Floors and
/// walls hang under this object, so they sink with the Game.
/// </summary>
public class BuildingSpawner : MonoBehaviour
{
	public float outsideWidth;
	public float heightBetweenFloor = 1.6f;
	public float wallWidth = 0.2f;
	// Height of floor 1 above the bottom of the screen.
	public float firstFloorOffset = 1.0f;

	private List<GameObject> floors = new List<GameObject>();
	private List<GameObject> walls = new List<GameObject>();
	private ObstacleSpawner obstacleSpawner;

	private int nextLevel;
	// Local to this object, so they follow it down.
	private float firstFloorY;
	private float wallTopY;
	private float bottomY;
	private float topY;
	private bool building;

	void FixedUpdate()
	{
		if (building)
		{
			CheckWallSpawn();
			CheckFloorSpawn();
		}
	}

	public void Init()
	{
		DestroyAllBuildings();

		bottomY = Camera.main.ScreenToWorldPoint(new Vector3(0.0f, 0.0f, 0.0f)).y;
		topY = Camera.main.ScreenToWorldPoint(new Vector3(0.0f, Screen.height, 0.0f)).y;
		firstFloorY = bottomY + firstFloorOffset - transform.position.y;
		wallTopY = bottomY - transform.position.y;
		nextLevel = 1;

		obstacleSpawner = transform.parent.GetComponent<Game>().obstacleSpawner;
		obstacleSpawner.Init(getXPoint(-1), getXPoint(1));
		building = true;
	}

	/// <summary>
	/// World x of the field's left (-1) or right (1) inner edge, inside the walls.
	/// </summary>
	public float getXPoint(int side)
	{
		return transform.position.x + side * (outsideWidth / 2.0f - wallWidth);
	}

	public float GetTouchZoneWidth()
	{
		return outsideWidth;
	}

	/// <summary>
	/// World y of the top of floor 1.
	/// </summary>
	public float GetFirstFloorHeight()
	{
		return transform.position.y + firstFloorY;
	}

	public void CheckFloorSpawn()
	{
		while (floors.Count > 0 && floors[0].transform.position.y < bottomY - 1.0f)
		{
			Service.getInstance().floor_Release(floors[0]);
			floors.RemoveAt(0);
		}

		float y = firstFloorY + (nextLevel - 1) * heightBetweenFloor;
		// One floor more than the screen shows, so the next one is there before it scrolls in.
		while (transform.position.y + y < topY + heightBetweenFloor)
		{
			GameObject floor = Service.getInstance().floor_Build(nextLevel);
			floor.name = "Floor " + nextLevel;
			floor.transform.parent = transform;
			floor.transform.localPosition = new Vector3(0.0f, y, 0.0f);
			floor.GetComponent<Floor>().SetFloorInfo(floor.tag, getXPoint(1) - getXPoint(-1));
			floors.Add(floor);

			obstacleSpawner.Spwan(nextLevel, floor.transform.position.y);

			nextLevel++;
			y += heightBetweenFloor;
		}
	}

	public void CheckWallSpawn()
	{
		while (walls.Count > 0 && walls[0].transform.position.y + wallHeight(walls[0]) / 2.0f < bottomY)
		{
			Service.getInstance().wall_Release(walls[0]);
			walls.RemoveAt(0);
		}

		while (transform.position.y + wallTopY < topY + 1.0f)
		{
			spawnWall(-1);
			wallTopY += spawnWall(1);
		}
	}

	// Returns the wall's height.
	private float spawnWall(int side)
	{
		GameObject wall = Service.getInstance().wall_Build();
		float height = wallHeight(wall);
		wall.transform.parent = transform;
		wall.transform.localPosition = new Vector3(side * (outsideWidth - wallWidth) / 2.0f, wallTopY + height / 2.0f, 0.0f);
		walls.Add(wall);
		return height;
	}

	private float wallHeight(GameObject wall)
	{
		return wall.GetComponent<BoxCollider2D>().size.y * wall.transform.localScale.y;
	}

	public void DestroyAllBuildings()
	{
		building = false;
		foreach (GameObject floor in floors)
		{
			Service.getInstance().floor_Release(floor);
		}
		floors.Clear();

		foreach (GameObject wall in walls)
		{
			Service.getInstance().wall_Release(wall);
		}
		walls.Clear();
	}
}
