/*
 * Popup whose buttons either quit the application or close the current popup through NguiManager.
 */
using UnityEngine;

public class ExitPopup : GuiPopup 
{
	public void OnClickExit()
	{
		Application.Quit();
	}
	
	public void OnClickCancel()
	{
		NguiManager.Instance.CloseAtualPopup();
	}
}
