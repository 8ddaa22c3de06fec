/*
 * Quits the application on a second Escape press or try2Exit call within 0.2 seconds of the first,
 * raising evt_OnExit just before.
 */
using System;
using UnityEngine;

public class ExitCtrlQ : MonoBehaviour
{
    public delegate void Evt_OnExit();

	private long exitTime;

    public Evt_OnExit evt_OnExit;
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.try2Exit();
        }
	}
	
	public void try2Exit()
	{
		 long nowTime = DateTime.Now.Ticks - exitTime;
		 Debug.LogWarning( string.Format( "Time.time = {0} exitTime = {1}", Time.time, exitTime ) );
		 // tSecond * 0.2 is 2,000,000 ticks; exitTime starts at 0, so the first press only records
		 // its time.
		 if ( nowTime > TimeGeter.tSecond * 0.2f )
		 {	
			Debug.LogWarning(nowTime);
			try
            {
                exitTime = DateTime.Now.Ticks;
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.Message);
            }
		 }
		 else
		 {
             if (this.evt_OnExit != null)
             {
                 this.evt_OnExit();
             }
			 
			Debug.LogWarning("Application.Quit()");
			Application.Quit();	
		 }
	}
}
