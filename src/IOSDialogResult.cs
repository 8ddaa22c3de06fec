/*
 * Dialog outcome enum with implicit values 0 to 4 in declaration order, so reordering members
 * changes their numbers.
 */
using UnityEngine;

public enum IOSDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
}
