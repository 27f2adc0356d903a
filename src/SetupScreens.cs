/*
 * Registers every GuiScreen and GuiPopup below this object, inactive ones included, with
 * NguiManager, which hides each one. It then shows the initial screen unless a back navigation
 * will restore a screen instead.
 */
using UnityEngine;

public class SetupScreens : MonoBehaviour 
{
    [SerializeField]
    private GuiScreen   initialScreen;
    
	void Awake () 
	{
        // Clears the previous scene's entries first.
        NguiManager.Instance.Reset();
        
        GuiScreen[] screens = transform.GetComponentsInChildren<GuiScreen>( true );
        foreach ( GuiScreen screen in screens )
        {
            NguiManager.Instance.RegisterScreen( screen );
        }
        
        GuiPopup[] popups = transform.GetComponentsInChildren<GuiPopup>( true );
        foreach( GuiPopup popup in popups )
        {
            NguiManager.Instance.RegisterPopup( popup );
        }
		
		if ( NguiManager.Instance.goBack == false ) 
		{
			NguiManager.Instance.ChangeScreenTo( initialScreen.ScreenId );	
		}
	}
	
	void Start () 
	{
		
	}
}
