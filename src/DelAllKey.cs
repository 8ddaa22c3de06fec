/*
 * Draws a top-left button that deletes every saved PlayerPrefs entry when clicked.
 */
using UnityEngine;

public class DelAllKey : MonoBehaviour
{
	private void OnGUI()
	{
		if ( GUI.Button( new Rect( 0f, 0f, 100f, 50f ), "Clean Archive" ) )
		{
			PlayerPrefs.DeleteAll();
		}
	}
}
