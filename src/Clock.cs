using UnityEngine;

/// <summary>
/// The tick-based twin of ClockGT: "now" is DateTime ticks, the clock that CD_Gift's aim time is
/// on. It ticks the one life refill CountDown and drops it once it is done, so CheckCD makes the
/// next one.
/// </summary>
public class Clock : MonoBehaviour
{
	private CountDown cd;

	void Start()
	{
		// Runs immediately and then every 0.1 s, like ClockGT.
		this.InvokeRepeating( "updateTime", 0, 0.1f );
	}

	/// <summary>
	/// Needs exactly one active GameObject tagged "_0Clock" with this component.
	/// </summary>
	public static Clock getInstance()
	{
		GameObject gameobject = GameObject.FindGameObjectWithTag( "_0Clock" );
		return gameobject.GetComponent<Clock>();
	}

	public long getGMTTime()
	{
		return TimeGeter.getLongNow();
	}

	public void updateTime()
	{
		if( this.cd == null )
		{
			return;
		}
		long now = this.getGMTTime();
		if( this.cd.isOverTime( now ) )
		{
			// Dropped first, so runOnDone may already hand in the next countdown.
			CountDown done = this.cd;
			this.cd = null;
			done.runOnDone( now );
		}
		else
		{
			this.cd.runInLoop( now );
		}
	}

	public CountDown getCountDown()
	{
		return this.cd;
	}

	public void addCountDown( CountDown cd )
	{
		this.cd = cd;
	}

	public void removeCountDown()
	{
		this.cd = null;
	}
}
