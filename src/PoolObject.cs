using UnityEngine;

/// <summary>
/// Marks a pooled prefab. SelbelorPoolManager finds an object's pool by PrefabName.
/// </summary>
public class PoolObject : MonoBehaviour
{
	public string PrefabName;
}
