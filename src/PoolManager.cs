using UnityEngine;

/// <summary>
/// Finds the scene's SpawnPools by name. Only live pools are searched, so a pool of a scene that
/// was left is never returned.
/// </summary>
public class PoolManager
{
	private static PoolManager m_instance;
	
	public static PoolManager GetInstance()
	{
		if ( m_instance == null )
		{
			m_instance = new PoolManager();
		}
		
		return m_instance;
	}
	
	public SpawnPool GetPool( string pPoolName )
	{
		SpawnPool[] pools = Object.FindObjectsOfType( typeof( SpawnPool ) ) as SpawnPool[];
		
		foreach ( SpawnPool pool in pools )
		{
			if ( pool.name == pPoolName )
			{
				return pool;
			}
		}
		
		Debug.LogError( "PoolManager: Pool " + pPoolName + " nao existe!" );
		return null;
	}
}
