using UnityEngine;

//Classe pai de todos os popups
public class GuiPopup : MonoBehaviour 
{
    /// <summary>
    /// Must match the name passed to NguiManager.ShowPopup for this popup to be found.
    /// </summary>
    [SerializeField]
    private string          m_popupId;      //ID da popup

    private UIPanel         m_panel;        //Panel Base
	
	[SerializeField]
	private UILabel			m_title;
    
    public string       PopupId
    {
        get { return m_popupId; }
    }
    
    protected virtual void Awake()
    {
        m_panel = GetComponent<UIPanel>();
    }
    
	/// <summary>
	/// Any disable, including a screen switch hiding every popup, clears the manager's current
	/// popup.
	/// </summary>
	public virtual void OnDisable()
	{
		NguiManager.Instance.CloseAtualPopup();
	}
	
    //Quando a popup sair da cena unregistra a popup na Manager
    private void OnDestroy()
    {
        // Unregisters so the manager never keeps a destroyed popup in its list.
        NguiManager.Instance.ReleasePopup( this );
    }
	
	public void SetTitle( string p_title )
	{
		if ( m_title != null )
		{
			m_title.text = p_title;
		}
	}
}
