/*
 * Wraps DateTime.Now and DateTime.UtcNow, as DateTime values or as ticks; tSecond is the number of
 * ticks per second.
 */
using UnityEngine;
using System;

public class TimeGeter
{
	public const long tSecond = 1 * 10000000;
	
	public static DateTime getNow()
	{
		return DateTime.Now;
	}
	
    public static DateTime getUTCNow()
    {
        return DateTime.UtcNow;
    }

	public static long getLongNow()
	{
        return getNow().Ticks;
	}

    public static long getUTCLongNow()
    {
        return getUTCNow().Ticks;
    }
}
