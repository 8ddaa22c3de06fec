/*
 * Maps positions between the NGUI camera and the main camera through screen space, keeping the
 * screen depth from the first camera for the second.
 */
using UnityEngine;

public class NguiWorld
{
	public NguiWorld()
	{}
	
	//ngui坐标转世界坐标
	public static Vector3 ngui2World( Vector3 ngui_v3 )
	{
		Vector3 tmp = UICamera.currentCamera.WorldToScreenPoint( ngui_v3 );
		Vector3 world_v3 = Camera.main.ScreenToWorldPoint( tmp );
		return world_v3;
	}
	
	//世界坐标转ngui坐标
	public static Vector3 world2Ngui( Vector3 world_v3 )
	{
		Vector3 tmp = Camera.main.WorldToScreenPoint( world_v3 );
		Vector3 ngui_v3 = UICamera.currentCamera.ScreenToWorldPoint( tmp );
		return ngui_v3;
	}
}
