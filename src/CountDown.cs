/*
 * Holds one countdown to an absolute target time, aimTime, and reports on it through optional
 * callbacks. runInLoop is meant to be called repeatedly with the current time. On each call it
 * passes elapsed and remaining time to deRunInLoop, and to deRunOnSecond at most once per
 * TimeGeter.tSecond, while runOnDone forwards to deRunOnDone. Remaining time is read from the
 * Clock rather than from the now argument, and getCDStr4ACT turns it into a minutes:seconds
 * string.
 */
using System;

public class CountDown
{
	public delegate void DE_RunInLoop( long pass, long remind, long now );
	
	public delegate void DE_RunInSecond( long pass, long remind, long now );
	
	public delegate void DE_RunOnDone( long now );



	public const string timeTemplate_1 = "{0}:{1}:{2}";
	public const string timeTemplate_1_1 = "{0}:{1}";
	public const string timeTemplate_2 = "{0}{1}";
	public const string timeTemplate_3 = "0";
	
	public string objId = null;
	public string name = null;
	public long aimTime;//ms
	/// <summary>
	/// Stays -1 unless the length-based constructor sets it; the callbacks then get -1 as the
	/// elapsed time.
	/// </summary>
	public long startTime = -1;
	public CountDown.DE_RunInLoop deRunInLoop = null;
	public CountDown.DE_RunOnDone deRunOnDone = null;
	public DE_RunInSecond deRunOnSecond = null;
	
	private TimeLen tl = null;	
	
	public CountDown( long aimTime )
	{
		this.aimTime = aimTime;
	}
	
	public CountDown(long len, bool b)
	{
		this.startTime = Clock.getInstance().getGMTTime();
		// len is in seconds; TimeGeter.tSecond scales it to the units of the Clock time.
		this.aimTime = this.startTime + len * TimeGeter.tSecond;
	}
	
	public virtual void reset()
	{	
	}
	
	public virtual void runInLoop( long now )
	{
		long remind = this.remainingTime();
		if( this.deRunInLoop != null )
		{
			if(this.startTime > 0)
			{
				this.deRunInLoop( now - this.startTime, remind, now );
			}
			else
			{
				this.deRunInLoop( -1, remind, now );
			}
		}
		
		if( this.deRunOnSecond != null )
		{
			// The throttle timer is marked on the first call and dropped after each firing, so the
			// next call starts a fresh interval from that call's time.
			if( this.tl == null )
			{
				this.tl = new TimeLen();
				this.tl.mark( now );
			}
			
			if( this.tl.getLen( now ) >= TimeGeter.tSecond )
			{
				if(this.startTime > 0)
				{
					this.deRunOnSecond( now - this.startTime, remind, now );
				}
				else
				{
					this.deRunOnSecond( -1, remind, now );
				}
				
				this.tl = null;
			}
		}
		
	}
	
	public virtual void runOnDone( long now )
	{
		if( this.deRunOnDone != null )
		{
			this.deRunOnDone( now );
		}
	}
	
	public virtual bool isOverTime( long now )
	{
		return ( now - this.aimTime ) >= 0;
	}
	
	public virtual void updateAimTime( long continuedTime )
	{
		this.aimTime += continuedTime;
		this.reset();		
	}
	
	public virtual void adjustmentAimTime( long newAimTime )
	{
		this.aimTime = newAimTime;
		this.reset();		
	}
	
	public virtual long remainingTime()
	{
		long now = Clock.getInstance().getGMTTime();
		// Clamped so an expired countdown reports 0, never a negative value.
		if ( this.aimTime - now > 0 )
		{
			return this.aimTime - now;
		}
		
		return 0;
	}
	
	public virtual string getCDStr4ACT( int addSecond )
	{
		long now = Clock.getInstance().getGMTTime();
		
		//当前时间
		DateTime currentDateTime = TimeGeter.getNow();
		//减过期时间
		DateTime minusDateTime = TimeGeter.getNow().AddSeconds( ( this.aimTime - now ) / TimeGeter.tSecond + addSecond );
		
		// Remaining seconds are truncated by the integer division before addSecond is added.
		// Example: 3725 s left gives 1 h 2 min 5 s, formatted as 62:05.
		TimeSpan ts = minusDateTime.Subtract( currentDateTime );
		
		// Days are folded into the minutes: 90000 s left is 1 day 1 h, formatted as 1500:00.
		if( ts.Days > 0 )
		{
            return string.Format(timeTemplate_1_1, oneToTow(ts.Minutes + (ts.Hours + ts.Days * 24) * 60), oneToTow(ts.Seconds));
		}
		else
		{
            return string.Format(timeTemplate_1_1, oneToTow(ts.Minutes + ts.Hours * 60), oneToTow(ts.Seconds));
		}
	}
	
	public virtual string getCDStr4ACT()
	{
		long now = Clock.getInstance().getGMTTime();
		
		//当前时间
		DateTime currentDateTime = TimeGeter.getNow();
		//减过期时间
		DateTime minusDateTime = TimeGeter.getNow().AddSeconds( ( this.aimTime - now ) / TimeGeter.tSecond );
		
		TimeSpan ts = minusDateTime.Subtract( currentDateTime );
		
		if( ts.Days > 0 )
		{
			 return string.Format( timeTemplate_1_1, oneToTow( ts.Minutes + ( ts.Hours + ts.Days * 24 ) * 60 ) , oneToTow( ts.Seconds ) );			
		}
		else
		{
		    return string.Format( timeTemplate_1_1, oneToTow( ts.Minutes + ts.Hours * 60 ) , oneToTow( ts.Seconds ) );
		}
	}
	
	public string oneToTow( int num )
	{
		// Only 0 to 9 get a leading zero (7 gives 07); negatives and larger values are printed as
		// they are.
		if( num < 10 && num >= 0 )
		{
			return string.Format( timeTemplate_2, "0",  num.ToString() );
		}
		else
		{
			return num.ToString();
		}
	}
}
