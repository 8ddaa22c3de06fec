/*
 * Handles the Escape key as a two-press exit. The first press asks the Java side to run goOn2Exit
 * and stamps the time, and a second press soon after raises evt_OnExit and quits the application.
 */
using UnityEngine;
using Exception = System.Exception;
using DateTime = System.DateTime;
public class ExitCtrl : MonoBehaviour
{
  long exitTime = 0;
  void Start()
  {
  }
  void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape))
    {
      try2Exit();
    }
  }
  public delegate void Evt_OnExit();
  public Evt_OnExit evt_OnExit;
  public void  try2Exit(){
    long span=(DateTime.Now.Ticks - exitTime);

 
    Debug.LogWarning(string.Format("Time.time = {0} exitTime = {1}",Time.time,exitTime));
    // DateTime ticks are 100 ns, so 2000000 ticks is 0.2 s. exitTime starts at 0, so the first
    // press always takes this branch. A press 1500000 ticks after the last stamp goes to the else
    // branch and quits.
    if (span>2000000)
    {
        Debug.LogWarning(span);
        try
        {
            exitTime = DateTime.Now.Ticks;
            //Java function :
            AndriodFunc.call("goOn2Exit");//退出
        }
        catch (Exception ex)
        {
            Debug.LogWarning(ex.Message);
        }
    }
    else
    {//退出
      if (evt_OnExit != null) evt_OnExit();
      Debug.LogWarning("Application.Quit()");
      Application.Quit();
      
    }
  }
}
