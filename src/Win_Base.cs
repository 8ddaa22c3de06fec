/*
 * Base for windows opened and closed by ID through WindowManager. Awake registers each instance,
 * opens the menu window and deactivates every other one until it is created. Show and Hide set
 * child panel alpha to 1 or 0 and switch child colliders without deactivating the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class Win_Base : MonoBehaviour {

	public GameEnum.EnumWindow m_WindowID;
	protected GameObject m_WindowObj;
	public List<UIPanel> m_ChildrenWindows = new List<UIPanel>();

	/// <summary>
	/// Returns true only for its own ID while inactive; a repeat call while active returns false.
	/// Any other ID just runs Show on this window.
	/// </summary>
	public virtual bool OnCreateWindow(GameEnum.EnumWindow theEunmWindowID)
	{
		if(m_WindowID == theEunmWindowID)
		{
			if(gameObject.activeSelf)
				return false;
			ActiveWindow();
			return true;
		}
		Show();
		return false;
	}
	
	public virtual bool OnDisableWindow(GameEnum.EnumWindow theEunmWindowID)
	{
		
		Destroy(gameObject.GetComponent<TweenScale>());
		if(m_WindowID == theEunmWindowID)
		{
			if(!gameObject.activeSelf)
			return false;
			InactiveWindow();
			return true;
		}
		return false;
	}
	
	public virtual void ActiveWindow()
	{
		m_WindowObj.SetActive (true);
	}
	
	public virtual void InactiveWindow()
	{
		disableChildrenWins (false);
		m_WindowObj.SetActive (false);
	}
	
	
	
	public virtual void Hide()
	{
		Show(false);
	}
	
	public virtual void Show()
	{
		Show(true);
	}
	
	private void Show(bool show)
	{
		// Children go first because GetComponentsInChildren skips inactive objects, so newly
		// activated child panels also get their alpha and colliders set.
		disableChildrenWins (show);
		// 所有的相应按钮均失效
		UIPanel[] theUIPanel = m_WindowObj.GetComponentsInChildren<UIPanel> ();
		foreach(UIPanel thePanel in theUIPanel)
		{
			thePanel.alpha = show?1.0f:0.0f;
		}
		
		Collider[] theChildColliders = m_WindowObj.GetComponentsInChildren<Collider> ();
		foreach(Collider theCollider in theChildColliders) 
		{
			theCollider.enabled = show;
		}
	}
	
	private void disableChildrenWins(bool show)
	{
		foreach(UIPanel thePanel in m_ChildrenWindows)
		{
			GameObject childWindow=thePanel.gameObject;
			childWindow.SetActive(show);
		}
	}
	
	
	// 初始化
	private void Init()
	{
		m_WindowObj = gameObject;
		WindowManager.RegistWindow(this);
		// The object is active during Awake, so for the menu the base call returns false, but any
		// subclass setup in the override still runs.
		if(m_WindowID == GameEnum.EnumWindow.W_Menu)
		{
			OnCreateWindow(m_WindowID);
		}
		else
		{
			gameObject.SetActive(false);
		}
		
	}
	
	void Awake()
	{
		Init ();
	}

	public void addTweenScale(GameObject go, float time)
	{
		if(go.GetComponent<TweenScale> () == null)
		{
			go.AddComponent<TweenScale>();
			TweenScale ts = go.GetComponent<TweenScale>();
			ts.from=Vector3.zero;
			ts.to=Vector3.one;
			ts.duration=time;
		}
	}

	public void destoryTweenScale(GameObject go)
	{
		Destroy(go.GetComponent<TweenScale>());
	}

}
