/*
 * Shows one role's entry on the role selection screen: whether it is locked, whether it is
 * selected, and whether it carries a new badge. A PlayerPrefs key for each role records that the
 * role has been used, and an owned role without the key shows newObj. Clicking an owned role makes
 * it current through Service and broadcasts OnSelectRole, so every entry redraws its selection
 * look. OnUnlockRole removes the lock on the matching entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleInfo : MonoBehaviour {
	public string roleId;

	public GameObject lockedObj;
	public GameObject gouObj;
	public GameObject newObj;
	public GameObject anim_Jump;
	public GameObject anim_Run;

	private Vo_Role voRole;

	/// <summary>
	/// The {0} is filled with the role id, giving one key per role.
	/// </summary>
	private static string key_roleChoosed="2g_key_roleChoosed_{0}";
	private static string getKey(string roleId){
		return string.Format(key_roleChoosed, roleId);
	}

	public static void setUseNewRole(string roleId){
		// Only the key's presence matters, so it is written once.
		if(!PlayerPrefs.HasKey(getKey(roleId))){
			PlayerPrefs.SetInt(getKey(roleId),1);
		}
	}

	// Use this for initialization
	void Start () {
		// R_1 is marked as used on every start, so it never shows the new badge.
		setUseNewRole("R_1");
		EventManager.OnSelectRole += OnSelectRole;
		EventManager.OnUnlockRole += OnUnlockRole;
		refreshRoleInfo ();
	}

	void OnDestroy () {
		EventManager.OnSelectRole -= OnSelectRole;
		EventManager.OnUnlockRole -= OnUnlockRole;
	}

	public void refreshRoleInfo(){
		List<Vo_Role> roleList= Service.getInstance().f_getList_Role();
		foreach(Vo_Role vo in roleList){
			if(vo.id==roleId){
				this.voRole=vo;
			}
		}
		
		OnSelectRole ();

		if (Service.getInstance().p_ownRole(roleId)) {
			lockFalse();
		} else {
			lockedObj.SetActive (true);
		}
	}

	private void lockFalse(){
		lockedObj.SetActive (false);
		if (!PlayerPrefs.HasKey (getKey (roleId))) {
			newObj.SetActive (true);
		} else {
			newObj.SetActive (false);
		}
	}

	private void OnClick ()
	{
		if (Service.getInstance().p_ownRole(roleId)) {
			Service.getInstance().p_setCurRId(voRole.id);
			EventManager.NotifyOnSelectRole ();
			SoundSource.Instance.PlayClip("roleChoose");
		} else {
			// Clicking a locked R_2 or R_3 calls UIManager's showP1 or showP2. Other ids do
			// nothing.
			switch (roleId) {
			case "R_1":
				// Free , by default.
				if (!Service.getInstance().p_ownRole("R_1")) {
				}
				break;
			case "R_2":
				UIManager.getInstance().showP1();
				break;
			case "R_3":
				UIManager.getInstance().showP2();
				break;
			default:
				break;
			}
		}
	}

	private void OnSelectRole ()
	{
		if (Service.getInstance().p_getCurRId () == roleId) {
			gameObject.transform.localScale = Vector3.one;
			gouObj.SetActive (true);
			anim_Jump.SetActive (true);
			anim_Run.SetActive (false);
		} else {
			// Unselected entries shrink to 0.8 and show the run animation; the selected entry is
			// full size and shows gouObj and the jump animation.
			gameObject.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
			gouObj.SetActive (false);
			anim_Jump.SetActive (false);
			anim_Run.SetActive (true);
		}
	}
	
	private void OnUnlockRole (string rId)
	{
		if (rId == roleId) {
			lockFalse();
		}
	}
}
