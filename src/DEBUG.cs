/*
 * Static logging helpers that forward to Unity's Debug, attaching the context object only when one
 * is given so the console can highlight it.
 */
using UnityEngine;

public class DEBUG 
{
	private static bool isDebugEnable = true;

	public static bool IsDebugEnable()
	{
		return isDebugEnable;
	}


	public static void Log(string sMessage, Object target = null)
	{
		if(target==null)
		Debug.Log(sMessage);
		else
			Debug.Log(sMessage, target);
	}
	
	public static void LogError(string sMessage, Object target = null)
	{
		if(target==null)
			Debug.LogError(sMessage);
		else
			Debug.LogError(sMessage, target);
	}


}
