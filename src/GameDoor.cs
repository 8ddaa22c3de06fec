using UnityEngine;

/// <summary>
/// The Android entry in the scene: the Java class that holds the static currentActivity, the SIM's
/// carrier for billing and this device's player id.
/// </summary>
public class GameDoor : GameDoorTemplate
{
	protected override void initSerivces()
	{
		AndriodFunc.call("initServices");
	}

	protected override void initShowLv()
	{
		AndriodFunc.call("initShowLv");
	}

	protected override string getActivityFullName()
	{
		return "com.unity3d.player.UnityPlayer";
	}

	protected override string getSimName()
	{
		return AndriodFunc.call<string>("getSimName");
	}

	protected override string getPlayerID()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
}
