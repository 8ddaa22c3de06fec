using UnityEngine;

/// <summary>
/// Background music on this object's AudioSource. The on/off switch lives in PlayerPrefs, like
/// SoundSource's, and defaults to on (1).
/// </summary>
public class BGM : MonoBehaviour
{
	private static BGM _instance;

	static string bgm_switch = "2g_bgm_switch";

	public static BGM Instance
	{
		get
		{
			return _instance;
		}
	}

	private void Start()
	{
		_instance = this;
		if (getBGM())
		{
			GetComponent<AudioSource>().Play();
		}
	}

	public bool getBGM()
	{
		// Any stored value other than 1 means off.
		return PlayerPrefs.GetInt(BGM.bgm_switch, 1) == 1;
	}

	public void setBGM(bool open)
	{
		AudioSource source = GetComponent<AudioSource>();
		if (open)
		{
			PlayerPrefs.SetInt(BGM.bgm_switch, 1);
			source.Play();
		}
		else
		{
			PlayerPrefs.SetInt(BGM.bgm_switch, 0);
			source.Stop();
		}
	}
}
