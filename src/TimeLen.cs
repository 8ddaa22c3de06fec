using UnityEngine;

public class TimeLen
{
	public const long tSecond = 1 * 10000000;
	
	/// <summary>
	/// Before mark, t is -1, and getLen returns 0.
	/// </summary>
	private long t = -1;
	
	public TimeLen()
	{
	}
	
	public void mark( long now )
	{
		this.t = now;	
	}

    public long getLen(long now)
    {
        if (this.t != -1)
        {
            return now - this.t;       
        }
        
        return 0;
    }

    public long getMarkTime()
    {
        return this.t;
    }
}
