using UnityEngine;

public class TimeLenGT
{
	public const float tSecond = 1;
	
	/// <summary>
	/// Before mark, t is -1, and getLen treats only 0 as unmarked, so it returns now + 1.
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
		if ( this.t != 0 )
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
