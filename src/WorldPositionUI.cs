using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A unit's label (evo.me.Canvas_unit, made by unit.create_gui), kept on screen over worldObject;
/// unit writes txt_star (atk), txt_life (vie) and txt_def (def). It goes with its unit.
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
			Destroy(gameObject);
			return;
		}
		transform.position = Camera.main.WorldToScreenPoint(worldObject.transform.position);
	}
}
