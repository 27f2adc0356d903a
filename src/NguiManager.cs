using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Persistent singleton that switches screens and popups and keeps a back stack of scene and screen
/// pairs.
/// </summary>
public class NguiManager : MonoBehaviour
{
	//Struct para guardar as informacoes das telas [Armazenar na pilha]
	public struct GuiTrack 
	{
		public string sceneName;
		public string screenName;
	}
	
	//Aplica o Singleton
	private static NguiManager      instance;
	
	private List<GuiScreen>		    m_screens;
	private List<GuiPopup>		    m_popups;
	
	protected GuiScreen             atualScreen;	    //Tela Atual
	private Stack<GuiTrack>         lastScreensStack;//Guarda os nomes das ultimas telas Visitadas
	private GuiPopup                atualPopup;     //Popup Atual
	
	/// <summary>
	/// A static field is not serialized, so this is never set from the Inspector.
	/// </summary>
	[SerializeField]
	private static GameObject       nguiManagerPrefab;
	
	#region Getters
	public GuiScreen AtualScreen
	{
		get { return atualScreen; }
	}
	#endregion
	
	private void Awake()
	{
		// Each new instance replaces the previous one as Instance.
		instance = this;
	    DontDestroyOnLoad( this );
		m_screens = new List<GuiScreen>();
		m_popups = new List<GuiPopup>();
		lastScreensStack = new Stack<GuiTrack>();
		lastLevel = Application.loadedLevelName;
	}
	
	/// <summary>
	/// Empties the screen and popup lists but keeps the back stack, so Back can still return across
	/// scenes.
	/// </summary>
	public void Reset()
	{
		m_screens.Clear();
		m_popups.Clear();
		if ( lastScreensStack.Count > 0 )
		{
			
		}
	}
	
	//Registra uma nova tela
	public void RegisterScreen( GuiScreen newScreen )
	{
		// Registered screens start hidden; only ChangeScreenTo shows one.
		newScreen.gameObject.SetActive( false );
		m_screens.Add( newScreen );
	}
	
    //Remove a tela da lista de telas
	public void ReleaseScreen( GuiScreen screen )
	{
		m_screens.Remove( screen );
	}
    
	public void RegisterPopup( GuiPopup newPopup )
	{
		newPopup.gameObject.SetActive( false );
		m_popups.Add( newPopup );
	}
	
	public void ReleasePopup( GuiPopup popup )
	{
		m_popups.Remove( popup );
	}
	
	//Desabilita todas as telas
	private void DisableAllScreens()
	{
		foreach ( GuiScreen gui in m_screens )
		{
			gui.gameObject.SetActive( false );
		}
		
		foreach ( GuiPopup gui in m_popups )
		{
			gui.gameObject.SetActive( false );
		}
	}
	
	#region Getters
    //Get da instancia do singleton
    public static NguiManager Instance
    {
        get { return instance; }
    }
    #endregion

    //Limpa a pilha
    public void ClearScreensStack()
    {
        lastScreensStack.Clear();   
    }
    
    //Muda a tela Atual
    public GuiScreen ChangeScreenTo( string p_screenName )
    {
        //Desabilita a tela atual
        if ( atualScreen != null ) { atualScreen.gameObject.SetActive( false ); }
        
        // The first call, and a call after a name that was not found, have no previous screen, so
        // nothing is pushed. A screen destroyed with the last scene still counts: its id is kept.
        if ( firstTime == false && (object)atualScreen != null )
		{	//Guarda o estado da ultima tela
			GuiTrack t;
			t.sceneName = lastLevel;
			t.screenName = atualScreen.ScreenId;
			lastScreensStack.Push( t );
		}
        
        firstTime = false;
        
        atualScreen = FindScreen( p_screenName );	//Procura a proxima tela
		
		// Recorded after the push, so each pushed entry holds the scene the previous screen lived
		// in.
		lastLevel = Application.loadedLevelName;
        
        // On an unknown name the old screen stays hidden and no screen is active.
        if ( atualScreen == null )				//Caso a tela nao seja encontrada
        {
            Debug.LogError( "Tela \"" + p_screenName + "\" nao encontrada." );
            return null;
        }
        
        atualScreen.gameObject.SetActive( true );	//Ativa a tela
        
        return atualScreen;
    }
    
    //Procura uma tela e a retorna
    private GuiScreen FindScreen( string p_name )
    {
        foreach ( GuiScreen screen in m_screens )//Percorre a lista de telas
        {
            // Returns the first match, so duplicate ids hide later screens.
            if ( screen.ScreenId == p_name )	//Encontra a tela desejada
                return screen;
        }
        
        return null;//Caso nao encontre retorna nulo
    }
    
    //Procura uma popup e a retorna
    private GuiPopup FindPopup( string p_name )
    {
        foreach ( GuiPopup popup in m_popups )//Percorre a lista de popups
        {
            if ( popup.PopupId == p_name )	//Encontra a popup desejada
                return popup;
        }
        
        return null;//Caso nao encontre retorna nulo
    }
    
    //Volta pra ultima tela na pilha
    public void	GoToLastScreen()
    {
        if ( lastScreensStack.Count == 0 )
            return;
            
        // Kept in a field so OnLevelWasLoaded can show the screen after the scene loads.
        track = lastScreensStack.Pop();
        
        Debug.Log( track.sceneName + "     " + track.screenName );
        
        // Within the same scene the stored screen is shown at once, without a new history entry.
        if ( track.sceneName != Application.loadedLevelName )
        {
            // Tells SetupScreens in the next scene to skip its initial screen.
            goBack = true;
            Application.LoadLevel( track.sceneName );
        }
        else
        {
            if ( atualScreen != null ) { atualScreen.gameObject.SetActive( false ); }
            atualScreen = FindScreen( track.screenName );
            atualScreen.gameObject.SetActive( true );
        }
    }
	
	public bool goBack = false;
	string lastLevel;
	bool firstTime = true;
	NguiManager.GuiTrack track;
	
	//Comandos Executados Quando uma Nova Cena e Carregada
	void OnLevelWasLoaded( int level )
	{
		if ( goBack )
		{
			// Needs the current screen to exist; a missing target name makes the following line
			// fail.
			if ( track.screenName != atualScreen.ScreenId )
			{
                atualScreen = FindScreen( track.screenName );
				atualScreen.gameObject.SetActive( true );
			}
			
			goBack = false;
			
			lastLevel = Application.loadedLevelName;
		}
	}
	
	public GuiPopup ShowPopup( string p_popupName )
	{
		// Only one popup is open at a time.
		CloseAtualPopup();
		
		atualPopup = FindPopup( p_popupName );
		
        if ( atualPopup == null )
        {
            Debug.LogError( "Tela \"" + p_popupName + "\" nao encontrada." );
            return null;
        }
		
		atualPopup.gameObject.SetActive( true );
		
		return atualPopup;
	}
	
	public void CloseAtualPopup()
	{
		if ( atualPopup != null )
		{
			atualPopup.gameObject.SetActive( false );
			atualPopup = null;
		}
	}
	
	void Update()
	{
		// Back closes a popup first, then on the root of "testeGUI" asks to exit, otherwise goes
		// back a screen.
		if ( Input.GetKeyUp( KeyCode.Escape ) )
		{
			if ( atualPopup != null )
			{
				CloseAtualPopup();
			}
			else if ( lastScreensStack.Count == 0 && Application.loadedLevelName == "testeGUI" )
			{
				ShowPopup( "ExitPopup" );
			}
			else 
			{
				GoToLastScreen();
			}
		}
	}
}
