/*
 * Places one floor's obstacles, taken from Service.dj_Build, at distinct random slots between
 * leftX and rightX. It parents them to itself and starts each one's movement by tag. Init must set
 * the bounds before Spwan. Each fixed step, one obstacle that has dropped below the screen bottom
 * is returned through dj_Release.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ObstacleSpawner : MonoBehaviour
{
	public float height;
	public float obstacleWidth;

	private float leftX;
	private float rightX;
	private float bottomY;
	
	private Transform selfTrans;
	
	private List<float> xPoints = new List<float>();
	
	void Start()
	{
		// The screen bottom is read once at Start and used for every later culling check.
		bottomY = Camera.main.ScreenToWorldPoint(new Vector3(0.0f, 0.0f, 0.0f)).y;
		
		selfTrans = transform;
	}
	
	void FixedUpdate()
	{
		UpdateObstacles();
	}
	
	/// <summary>
	/// Sets x points list,which are x coordinates of all obstacles
	/// </summary>
	private void SetPoints()
	{
		xPoints.Clear();
		
		float width = rightX - leftX;
		// With width 5 and obstacleWidth 1 there are 5 slots, centred at leftX+0.5 through
		// leftX+4.5.
		int segment = (int)(width / obstacleWidth);

		for (int i = 0; i < segment; ++i)
		{
			float x = leftX + obstacleWidth * i;
			xPoints.Add(x + obstacleWidth / 2.0f);
		}	
	}
	
	public void Init(float leftPoint, float rightPoint)
	{
		leftX = leftPoint;
		rightX = rightPoint;
	}
	
	/// <summary>
	/// 根据楼层id和障碍物出现率计算当前楼层障碍物数量、随机出现障碍物类型和位置
	/// </summary>
	/// <param name="floorLevel">Floor level.</param>
	/// <param name="curBuidingHeight">Current buiding height.</param>
	public void Spwan (int floorLevel, float curBuidingHeight)
	{
		SetPoints();

		List<GameObject> obstacles = Service.getInstance ().dj_Build (floorLevel);

		foreach (GameObject obj in obstacles)
		{
			// Each pick removes its slot, so obstacles never overlap. This assumes no more
			// obstacles than slots.
			float posX = GetRandomXOffset();
			float posY = curBuidingHeight + height;
			
			Vector3 pos = new Vector3(posX, posY, 0.0f);

			obj.transform.position = pos;
			obj.transform.parent = transform;
			
			Obstacle obstacle = obj.GetComponent<Obstacle>();
			
			if (obstacle)
			{	
				// Bounds are inset by half an obstacle so moving obstacles stay inside the span.
				obstacle.SetObstacleInfo(obj.tag, this, leftX + obstacleWidth / 2.0f, rightX - obstacleWidth / 2.0f);
				
				switch(obj.tag)
				{
				case "DJ_3":
					obstacle.MovePingPong();
					break;
				case "DJ_4":
					obstacle.MoveForward();
					break;
				case "DJ_5":
					obstacle.MoveDown();
					break;
				default:
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Gets random X offset
	/// </summary>
	/// <returns>The random X offset.</returns>
	private float GetRandomXOffset()
	{
		int randomIndex = UnityEngine.Random.Range(0, xPoints.Count);
		float randomX = xPoints[randomIndex];
		xPoints.RemoveAt(randomIndex);
		
		return randomX;
	}
	
	public void DestroyObstacle(GameObject obstacleObj)
	{
		// Detaching lowers childCount, which DestroyAllObstacles relies on to end its loop.
		obstacleObj.transform.parent = null;
		Service.getInstance ().dj_Release (obstacleObj);
	}
	
	public void DestroyAllObstacles()
	{
		while (transform.childCount > 0)
		{
			DestroyObstacle(transform.GetChild(0).gameObject);
		}
	}
	
	private void UpdateObstacles()
	{
		for (int i = 0; i < selfTrans.childCount; ++i)
		{
			Transform obs = selfTrans.GetChild(i);
			
			if (obs.position.y < bottomY - 1.0f)
			{
				DestroyObstacle(obs.gameObject);
				// Removing a child shifts the indices, so at most one obstacle is released per
				// fixed step.
				break;
			}	
		}
	}
}
