/*
 * Runs a shared set of countdown timers keyed by a formatted id. Init, called from Start,
 * schedules updateTime every 0.1 seconds. Each tick caches Time.time in now, then walks a copy of
 * the table, firing runOnDone on expired timers and runInLoop on the rest. Expired or removed
 * timers are queued in delList and taken out of the table in the next Update, so a queued timer
 * still counts as present until then. Timers read the cached time back through getGMTTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClockGT : MonoBehaviour
{	
	public const float tSecond = 1f;
	
	/// <summary>
	/// Maps the formatted id name to its CountDownGT; it is null until Init runs, so any add or
	/// lookup before Start throws.
	/// </summary>
	private Hashtable CDs;
	private bool running = false;
	public List<CountDownGT> delList = new List<CountDownGT>();
	/// <summary>
	/// -1 means no tick has cached a time yet; getGMTTime then reads Time.time itself.
	/// </summary>
	float now = -1f;
    
    void Start()
    {
		this.Init();
    }
	
	void Update()
	{
        // Removal waits for Update because removing from CDs while runPerSecond enumerates it
        // would throw. A timer re-added under the same id since then is kept.
        if (!running)
        {
            foreach (CountDownGT cd in delList)
            {
                if (CDs[cd.name] == cd)
                {
                    CDs.Remove(cd.name);
                }
            }
            delList.Clear();
        }
	}
    
	public static ClockGT getInstance()
	{
		GameObject gameobject = GameObject.FindGameObjectWithTag( "_0ClockGT" );
		return gameobject.GetComponent<ClockGT>();
	}
    
	private void Init()
    {
        CDs = new Hashtable();
        this.InvokeRepeating( "updateTime", 0, 0.1f );
	}
	
	public long getUTCLongNow()
	{
        return TimeGeter.getUTCLongNow();
	}
	
	//RunPerSecond
	private void runPerSecond()
	{
		running = true;
		if( this.CDs != null )
		{
			// A copy, so a callback may add a timer while the tick runs.
			foreach( DictionaryEntry de in new Hashtable( this.CDs ) )
			{
				if( de.Value != null)
				{
					CountDownGT cd = de.Value as CountDownGT;
					if ( cd.isOverTime( now ) )
					{
						cd.runOnDone( now );
						delList.Add(cd);
					}
					else
					{
						cd.runInLoop( now );
					}
				}
			}			
		}
		running = false;
	}	
	
	public float getGMTTime()
	{
        if (now == -1)
        {
            now = Time.time;
        }
        return now;
	}

	public void updateTime()
	{
        now = Time.time;
        runPerSecond();
	}
	
    public void updateTimeP()
    {
        now = Time.time;
    }

	public void addCountDownGT( CountDownGT cd, string cdgtID )
	{
		// Adding under an existing id replaces the old timer at once, and every lookup builds its
		// key with the same R.cd_dj format.
		cd.name = string.Format( R.cd_dj, cdgtID );
		CDs.Remove( cd.name );
		CDs.Add( cd.name, cd );
	}
	
	public CountDownGT getCountDownGT( string cdgtID )
	{
		string name = string.Format( R.cd_dj, cdgtID ); 
		if( CDs.ContainsKey( name ) )
		{
			return CDs[ name ] as CountDownGT;
		}
		return null;
	}
	
	public void removeCountDownGT( string cdgtID )
	{
		string name = string.Format( R.cd_dj, cdgtID ); 
		this.removeCDGT( name );
	}
	
	private void removeCDGT( string name )
	{
		if( CDs.Contains( name ) )
		{
            delList.Add((CountDownGT)CDs[name]);
		}
	}
	
	public bool containCountDownGT( string cdgtID )
	{
        string name = string.Format( R.cd_dj, cdgtID ); 
		return CDs.Contains( name );
	}	
}
