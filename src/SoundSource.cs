/*
 * Plays one-shot sound effects from Resources/FX when the sound switch saved in PlayerPrefs is on.
 * Each clip goes to a child AudioSource that is not playing, and a new child is cloned from
 * go_AudioSource when none is free. Children are never removed, so their count grows to the most
 * clips played at once.
 */
using System;
using UnityEngine;

public class SoundSource : MonoBehaviour
{
	private static SoundSource _instance;
	
	static string soundSource_switch = "2g_soundSource_switch";

	private AudioClip clip;
	public GameObject go_AudioSource;
	float FX_Volume = 1f;
	
	public static SoundSource Instance
	{
		get
		{
			return _instance;
		}
	}

	private void Start()
	{
		_instance = this;
	}

    public bool getSoundSource()
    {
        // A missing key reads as 1, so sound starts on.
        int state = PlayerPrefs.GetInt( SoundSource.soundSource_switch, 1 );
        if (state == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void setSoundSource( bool open )
    {
        if ( open )
        {
			PlayerPrefs.SetInt( SoundSource.soundSource_switch, 1 );
        }
        else
        {
			PlayerPrefs.SetInt( SoundSource.soundSource_switch, 0 );  
        }
    }
	
	public void PlayClip( string clipName )
	{
        if (getSoundSource()) {
		    this.clip = (Resources.Load("FX/" + clipName) as AudioClip);
		    GameObject o = this.getFreeAS();
		    AudioSource a = o.GetComponent<AudioSource>();
		    // Effects play at 70% of FX_Volume.
		    a.volume = 0.7f * FX_Volume;
		    a.clip = this.clip;
		    a.Play();
        }
	}
	
	private GameObject getFreeAS()
	{
		if( this.transform.childCount < 1 )
		{
			this.buildGO();
		}
		foreach( AudioSource audioSource in this.transform.GetComponentsInChildren< AudioSource >() )
		{
			if( ! audioSource.isPlaying )
			{
				return audioSource.gameObject;
			}
		}

		return this.buildGO();
	}
	
	private GameObject buildGO()
	{
		GameObject go = ( UnityEngine.Object.Instantiate( this.go_AudioSource ) as GameObject );
		go.transform.parent = this.transform;
		return go;
	}
}
