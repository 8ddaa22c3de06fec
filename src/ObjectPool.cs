/*
 * Keeps inactive GameObjects per tag for reuse. getGOInPool hands out the first stored object,
 * cloning the scene object found by that tag when the list is empty. releaseGOInPool deactivates
 * an object and stores it under its own tag. pool_HT holds the per-tag lists, and pool_GameObject
 * holds the instance ids of objects currently stored. Init must run before either call, since both
 * use the tables it creates.
 */
using UnityEngine;
using System.Collections;

public class ObjectPool : MonoBehaviour
{
	//GOPrefab
	public GameObject F_Ordinary;
	public GameObject F_Deceleration;
	
	public GameObject F_Acceleration;
	public GameObject F_Acceleration_L;
	public GameObject F_Acceleration_R;
	public GameObject F_Acceleration_P;
	
	public GameObject F_Father;
	
	private Hashtable pool_HT;
	
	/// <summary>
	/// Lets releaseGOInPool ignore an object already in the pool, so a double release stores it
	/// only once.
	/// </summary>
	private Hashtable pool_GameObject;
	
	private static ObjectPool s_Instance;
	
	public static ObjectPool getInstance()
	{
		GameObject objectPool = GameObject.FindGameObjectWithTag( "ObjectPool" );
		return objectPool.GetComponent<ObjectPool>();
	}
	
	public void Init()
	{
		if( this.pool_HT == null )
		{
			this.pool_HT = new Hashtable();
		}
		
		if( this.pool_GameObject == null )
		{
			this.pool_GameObject = new Hashtable();
		}
	}
	
	private void instantiateGO( string id_key, GameObject obsPrefab )
	{
		GameObject obsGO = (GameObject)Object.Instantiate( obsPrefab );
		obsGO.transform.localPosition = Vector3.zero;
		obsGO.transform.parent = this.F_Father.transform;
		if( !this.pool_GameObject.ContainsKey( obsGO.GetInstanceID() ) )
		{
			this.pool_GameObject.Add( obsGO.GetInstanceID(), obsGO );
		}
		
		obsGO.SetActive( false );
		this.chooseList( id_key ).Add( obsGO );
	}
	
	private GameObject chooseGO( string id_key )
	{
		return GameObject.FindGameObjectWithTag( id_key );
	}
	
	private System.Collections.Generic.List<GameObject> chooseList( string keyName )
	{
		if( !this.pool_HT.ContainsKey( keyName ) )
		{
			this.pool_HT.Add( keyName, new System.Collections.Generic.List<GameObject>() );
		}
		return this.pool_HT[ keyName ] as System.Collections.Generic.List<GameObject>;
	}
	
	public GameObject getGOInPool( string keyName )
	{
		System.Collections.Generic.List<GameObject> obsGOList = this.chooseList( keyName );
		GameObject obsGO = this.chooseGO( keyName );
		if( obsGOList.Count < 1 )
		{
			this.instantiateGO( keyName, obsGO );
		}
		
		// Takes the oldest stored object and drops its id, so releasing it later stores it again.
		obsGO = this.chooseList( keyName )[ 0 ];
		if( this.pool_GameObject.ContainsKey( obsGO.GetInstanceID() ) )
		{
			this.pool_GameObject.Remove( obsGO.GetInstanceID() );
		}
		
		this.chooseList( keyName ).RemoveAt( 0 );
		obsGO.SetActive( true );
		
		return obsGO;
	}
	
	/**
	 * 对象释放
	 */
	public void releaseGOInPool( GameObject gObj )
	{
		if( gObj != null )
		{
			// The object's current tag picks the list, so a retagged object is stored under its
			// new tag.
			string goTag = gObj.tag;
			gObj.SetActive( false );
			System.Collections.Generic.List<GameObject> goList = this.chooseList( goTag );
			if( !this.pool_GameObject.ContainsKey( gObj.GetInstanceID() ) )
			{
				this.pool_GameObject.Add( gObj.GetInstanceID(), gObj );
				this.chooseList( goTag ).Add( gObj );
				gObj.transform.parent = this.F_Father.transform;
			}
		}
	}
}
