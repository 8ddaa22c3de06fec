/*
 * Formats an elapsed time in seconds: showTime as minutes:seconds, so 125 gives 02:05, and
 * showTime_s as seconds and milliseconds, so 1.5 gives 1'500''.
 */
using UnityEngine;

public class ShowTime
{
	public static string showTime( float startTime, float finishTime )
	{
		float times = finishTime - startTime;
		int m = ( int )( times / 60 );
		int s = ( int )( times % 60 );
        return string.Format("{00:00}:{01:00}", m, s);
	}
    public static string showTime_s(float startTime, float finishTime)
    {
        float times = finishTime - startTime;
        string ss = times.ToString("0.000");
        float ff = float.Parse(ss);
        int intT = (int)ff;
        int help = (int)((ff - intT) * 1000);
        // Spans under 0.05 s show as 0'000''.
        if(ff<0.05)
        {
            ff = 0;
            help = 0;
        }
        return string.Format("{0}\'{1,3:000}\'\'", intT.ToString(), help);
    }
}
