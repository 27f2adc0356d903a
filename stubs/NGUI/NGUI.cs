// Stand-in for NGUI, the UI library, written for this project: widgets that hold their values.
// Nothing is drawn; the host prints the active labels and sprites.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
}

public static class NGUITools
{
	public static float soundVolume = 1;
}
