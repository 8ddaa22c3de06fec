/*
 * Defines a time-span enum whose values rise from today to all time, and a friends-or-global scope
 * enum.
 */
using UnityEngine;

public enum GCBoardTimeSpan {
	ALL_TIME = 2 ,
	WEEK = 1,
	TODAY = 0
}

public enum GCCollectionType
{
	GLOBAL	= 1,
	FRIENDS	= 0
}
