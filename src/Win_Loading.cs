/*
 * Keeps one loading overlay reachable through Instance. In Start it registers itself and hides its
 * GameObject, and Instance stays null until then. Other code then calls enable and disable.
 */
using UnityEngine;


public class Win_Loading : MonoBehaviour {
    private static Win_Loading _instance;
    public static Win_Loading Instance
    {
        get
        {
            return _instance;
        }
    }
	void Start () {
        _instance = this;
        disable();
	}
    public void enable()
    {
        this.gameObject.SetActive(true);
    }
    public void disable()
    {
        this.gameObject.SetActive(false);
    }
}
