using UnityEngine;

[RequireComponent(typeof (GUIText))]
public class GUIText_Color : MonoBehaviour 
{

	//-------------------------------------------------------------
	// Public vars
	// Dependant on 'GUIText' component
	public Color labelColor;
	
	// Apply label color on awake
	void Awake()
    {
		// The color is applied once. Later changes to labelColor are not picked up.
		guiText.material.color = labelColor;
	}
}
