using UnityEngine;

public class GuiScreen : MonoBehaviour 
{
    /// <summary>
    /// Must match the name passed to NguiManager.ChangeScreenTo.
    /// </summary>
    [SerializeField]
    private string      m_screenId;      //ID da tela

    private UIPanel     m_panel;        //Panel Base de fundo
    
    public string       ScreenId
	{
		get { return m_screenId; }
	}
	
    protected virtual void Awake()
    {
        m_panel = GetComponent<UIPanel>();
    }
	
    //Quando a tela sair da cena unregistra a tela na Manager
    private void OnDestroy()
    {
        // Unregisters so a scene change leaves no dead screen behind.
        NguiManager.Instance.ReleaseScreen( this );
    }
}
