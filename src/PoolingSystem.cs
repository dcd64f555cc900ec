using UnityEngine;

/// <summary>
/// The scene's pool holder: bot takes PoolingSystem.Instance on Start. The one in the scene
/// registers itself on Awake.
/// </summary>
public class PoolingSystem : MonoBehaviour
{
	public static PoolingSystem Instance;

	void Awake()
	{
		Instance = this;
	}
}
