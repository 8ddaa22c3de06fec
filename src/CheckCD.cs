/*
 * Drives the timed refill of the DJ_6 item and reacts when item timers end. CheckCD polls once per
 * second. While the DJ_6 count is below the configured maximum and the Clock returns no countdown,
 * it reads the saved gift time. If that time is still ahead, it registers a CD_Gift for it and
 * passes the same time to p_setNextOpp. Once the count reaches the maximum, it calls
 * removeCountDown on the Clock. When a CD_Gift finishes, it grants one DJ_6, passes now plus one
 * configured interval to p_setNextOpp and refreshes the DJ_6 menu count.
 */
using UnityEngine;
using System.Collections;

public class CDGT_DJ : CountDownGT
{
    

    public CDGT_DJ(float aimTime,string objId):base(aimTime,objId) {
       
	}

    public override void runInLoop(float now)
    {
        
    }

    public override void runOnDone(float now)
    {
        // Only DJ_1 and DJ_7 have an effect on completion; any other id does nothing.
        if (objId .Equals ("DJ_1")) 
        {
            ManagerGame.updateGem(0);
            EventManager.NotifyOnStopRush();
        }
        else if (objId.Equals("DJ_7"))
        {
            EventManager.NotifyOnStopRush();
        }
    }
}

public class CD_Gift : CountDown
{
    public CD_Gift(long aimTime) : base(aimTime)
    {
        
    }
    public override void runInLoop(long now)
    {
    }

    public override void runOnDone(long now)
    {
        Service.getInstance().p_receiveItem("DJ_6", 1);
        Service.getInstance().p_setNextOpp(TimeGeter.getLongNow()
            + Service.getInstance().f_getConfig_C().opportunity_autoUp_time * TimeGeter.tSecond);
        
        //send msg
        Service.getInstance().pay_refreshMenu_Num("DJ_6");
    }
}

public class CheckCD : MonoBehaviour
{
    void Start()
    {
        // Stops any earlier loop on this object first, so running Start again never leaves two
        // polling loops.
        StopAllCoroutines();
        StartCoroutine(check());
    }

    IEnumerator check()
    {
        while (true)
        {
            Service service = Service.getInstance();
            if (service != null && service.p_getItemCount("DJ_6") < service.f_getConfig().opportunity_max) // 没满就创建
            {
                CountDown cd = Clock.getInstance().getCountDown();

                if (cd == null)
                {

                    System.DateTime dt = service.p_getGiftTime ();
                    // A saved time that is not ahead of now registers nothing, and the check
                    // repeats on the next second.
                    if (dt > TimeGeter.getNow()) {
                       


                        Clock.getInstance().addCountDown(new CD_Gift(dt.Ticks));
                        Service.getInstance().p_setNextOpp(dt.Ticks);
                    }
                }
            }
            else if(service != null && service.p_getItemCount("DJ_6") >= service.f_getConfig().opportunity_max)  // 满了就清除
            {
                Clock.getInstance().removeCountDown();
            }
            yield return new WaitForSeconds(1f);
        }
     }

}
