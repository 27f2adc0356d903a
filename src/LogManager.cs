/*
 * Keeps the newest few log lines and draws each one as a box in the immediate-mode GUI.
 * GetInstance returns an existing LogManager or creates a GameObject that holds one.
 */
using UnityEngine;
using System.Collections.Generic;

public class LogManager : MonoBehaviour 
{
	public static LogManager m_instance;
	
	private List<string>	m_logList;
	
	/// <summary>
	/// With a limit of 3, a fourth message drops the oldest, so at most three lines show.
	/// </summary>
	private int 			m_maxMessages = 3;
	
	public static LogManager GetInstance()
	{
		if ( m_instance == null )
		{
			m_instance = FindObjectOfType( typeof( LogManager ) ) as LogManager;
			
			if ( m_instance == null )
			{
				GameObject newGO = new GameObject( "Log Manager" );
				m_instance = newGO.AddComponent<LogManager>();
			}
		}
		
		return m_instance;
	}
	
	public void AddLog( string pLogMessage )
	{
		// Created lazily, so AddLog works before anything else has touched the list.
		if ( m_logList == null )
		{
			m_logList = new List<string>();
		}
		
		// The check runs before adding, so the list holds up to m_maxMessages entries.
		if ( m_logList.Count >= m_maxMessages )
		{
			m_logList.RemoveAt( 0 );
		}
		
		m_logList.Add( pLogMessage );
	}
	
	private void OnGUI()
	{
		if ( m_logList == null )
		{
			return;
		}
		
		for ( int i = 0; i < m_logList.Count; i++ )
		{
			GUILayout.Box ( m_logList[i] );
		}
	}
}
