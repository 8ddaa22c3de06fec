/*
 * Holds one countdown measured against the clock time ClockGT caches from Time.time. ClockGT calls
 * runInLoop on each tick before aimTime and runOnDone once aimTime is reached, and both forward to
 * the optional delegates. Passed time is reported as -1 when startTime is not positive, as after
 * the (aimTime, objid) constructor. getCDStr4ACT renders the remaining time as a clock string.
 */
using System;

public class CountDownGT
{
	public delegate void DE_RunInLoop( float pass, float remind, float now );
	
	public delegate void DE_RunInSecond( float pass, float remind, float now );
	
	public delegate void DE_RunOnDone( float now );



	public const string timeTemplate_1 = "{0}:{1}:{2}";
	public const string timeTemplate_2 = "{0}{1}";
	public const string timeTemplate_3 = "0";
	
	public string objId = null;
	public string name = null;
	public float aimTime;//ms
	public float startTime = -1;
	public CountDownGT.DE_RunInLoop deRunInLoop = null;
	public CountDownGT.DE_RunOnDone deRunOnDone = null;
	
	public DE_RunInSecond deRunOnSecond = null;
	
	private TimeLenGT tl = null;	
	
	public CountDownGT( float aimTime, string objid )
	{
		this.objId = objid;
		this.aimTime = aimTime;
	}
	
	public CountDownGT(float len, bool b)
	{
		this.startTime = ClockGT.getInstance().getGMTTime();
		// Counts from the current clock time: at now 10 with len 5, aimTime is 15.
		this.aimTime = this.startTime + len * ClockGT.tSecond;
	}
	
	public virtual void reset()
	{
	}
	
	public virtual void runInLoop( float now )
	{
		float remind = this.remainingTime();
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
			if( this.tl == null )
			{
				this.tl = new TimeLenGT();
				this.tl.mark( now );
			}
			
			// The mark is set on the first tick and cleared after each firing, so the next tick
			// re-marks it; with 0.1 s ticks, firings land about 1.1 s apart.
			if(  this.tl.getLen( now ) >= ClockGT.tSecond )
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
	
	public virtual void runOnDone( float now )
	{
		if( this.deRunOnDone != null )
		{
			this.deRunOnDone( now );
		}
	}
	
	public virtual bool isOverTime( float now )
	{
		return ( now - this.aimTime ) >= 0;
	}
	
	public virtual void updateAimTime( float continuedTime )
	{
		this.aimTime += continuedTime;
		this.reset();		
	}
	
	public virtual void adjustmentAimTime( float newAimTime )
	{
		this.aimTime = newAimTime;
		this.reset();		
	}
	
	public virtual float remainingTime()
	{
		float now = ClockGT.getInstance().getGMTTime();
		if ( this.aimTime - now > 0 )
		{
			return this.aimTime - now;
		}
		
		return 0;
	}
	
	public virtual string getCDStr4ACT()
	{
		float now = ClockGT.getInstance().getGMTTime();
		
		//当前时间
		DateTime currentDateTime = TimeGeter.getNow();
		//减过期时间
		DateTime minusDateTime = TimeGeter.getNow().AddSeconds( ( this.aimTime - now ) );
		
		TimeSpan ts = minusDateTime.Subtract( currentDateTime );
		
		if( ts.Days > 0 )
		{
			 // Past a day, the hours are the full total and unpadded: 1 day, 2 h, 3 min, 4 s gives
			 // 26:03:04.
			 return string.Format( timeTemplate_1, ( ts.Hours + ts.Days * 24 ), oneToTow( ts.Minutes ), oneToTow( ts.Seconds ) );			
		}
		else
		{
		    return string.Format( timeTemplate_1, oneToTow( ts.Hours ), oneToTow( ts.Minutes ), oneToTow( ts.Seconds ) );
		}	
	}
	
	/// <summary>
	/// Pads 0 to 9 to two digits, so 7 gives 07; negatives and larger values pass through
	/// unchanged.
	/// </summary>
	public string oneToTow( int num )
	{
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
