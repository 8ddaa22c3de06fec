/*
 * Shares a screenshot. share starts a coroutine that captures the screen to a file, waits a frame,
 * then passes the file's persistentDataPath location with the configured title and text to
 * SDKInterface.share. instance_ is set in Start.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class ScreenYCMshot : MonoBehaviour
{
	static string png = "RALLEZOGame_Jump.png";
	
	private static ScreenYCMshot instance_;
	
	public static ScreenYCMshot getInstance()
	{
		return ScreenYCMshot.instance_;
	}
	
	private void Start()
	{
		ScreenYCMshot.instance_ = this;
	}
	
	public void share()
	{
		this.StartCoroutine(this.share_i());
	}

    string getPath()
    {
        return Application.persistentDataPath + "/" + png;
    }

	//分享的方法
	private IEnumerator share_i()
	{
		Application.CaptureScreenshot( png );
		yield return null;
		
		string path = this.getPath(); 

		SDKInterface.instance.share( Service.getInstance().f_getConfig().ctx_share_title,
		                             Service.getInstance().f_getConfig().ctx_share_txt,
		                             path );
		
	}
	
	//抓图的方法
	private IEnumerator p_CutImage()
	{
		Texture2D cutImage = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,true);
		
		Rect rect = new Rect(0,0,Screen.width,Screen.height);

		// ReadPixels needs the frame to finish rendering, so the read waits for the end of the
		// frame.
		yield return new WaitForEndOfFrame();
		
		cutImage.ReadPixels(rect,0,0,true);
		cutImage.Apply();

		yield return cutImage;
		byte[] byt = cutImage.EncodeToPNG();
		File.WriteAllBytes(Application.dataPath + "/ScreenYCMshot.png",byt);
		
	}
}
