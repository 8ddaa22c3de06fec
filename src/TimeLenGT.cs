using UnityEngine;

public class TimeLenGT
{
	public const float tSecond = 1;
	
	/// <summary>
	/// Before mark, t is -1, and getLen returns 0.
	/// </summary>
	private float t = -1;
	
	public TimeLenGT()
	{
	}
	
	public void mark( float now )
	{
		this.t = now;	
	}
	
	public float getLen( float now )
	{
		if ( this.t != -1 )
		{
			return now - this.t;		
		}
		
		return 0;
	}
	
	public float getMarkTime()
	{
		return this.t;
	}
}
