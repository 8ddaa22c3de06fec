using UnityEngine;

/// <summary>
/// Asks the platform for its "rate this game" dialog.
/// </summary>
public class RateManager : MonoBehaviour
{
	private static RateManager _instance;

	public static RateManager Instance
	{
		get
		{
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public void ShowRate()
	{
		AndriodFunc.call("showRate");
	}
}
