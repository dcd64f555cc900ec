using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A unit's label (evo.me.Canvas_unit, made by unit.create_gui): kept on screen over worldObject.
/// unit writes txt_star (atk), txt_life (vie) and txt_def (def) each frame. The label goes when
/// its unit is destroyed.
/// </summary>
public class WorldPositionUI : MonoBehaviour
{
	public GameObject worldObject;
	public Text txt_star;
	public Text txt_life;
	public Text txt_def;

	void LateUpdate()
	{
		if (worldObject == null)
		{
			// Set once, then destroyed: the unit merged or died without taking its label.
			if ((object)worldObject != null)
			{
				Destroy(gameObject);
			}
			return;
		}
		if (Camera.main != null)
		{
			transform.position = Camera.main.WorldToScreenPoint(worldObject.transform.position);
		}
	}
}
