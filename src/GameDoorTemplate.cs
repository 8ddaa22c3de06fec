/*
 * Sets up a scene at startup, with subclasses supplying the names and hooks. Start hands the
 * activity name to AndriodFunc before any Java call and sends the player ID. It then builds the
 * static Payer_Android from the SIM name, creates a _OSCallBack object holding Payer_OSCB and adds
 * ExitCtrl. Last, it runs the service hook and then the level hook.
 */
using UnityEngine;

public abstract class GameDoorTemplate : MonoBehaviour
{
   protected abstract void initSerivces();

	public Payer_OSCB payer_callBack;
	public ExitCtrl exitCtrl;

	public static Payer_Android payer = null;

	protected abstract void initShowLv();

	protected abstract string getActivityFullName();

	protected abstract string getSimName();

	protected abstract string getPlayerID();

	public void Start()
	{
		// This must come before the next line, since AndriodFunc.call does nothing while no
		// activity name is set.
		AndriodFunc.init(getActivityFullName());
		AndriodFunc.call("info_setSN", getPlayerID());

		payer = new Payer_Android(getSimName());

		GameObject obj_payer = new GameObject("_OSCallBack");
		payer_callBack = obj_payer.AddComponent<Payer_OSCB>();

		exitCtrl = gameObject.AddComponent<ExitCtrl>();
		
		#region
		initSerivces();
		#endregion
		
		#region
		initShowLv();
		
		#endregion
	}
}
