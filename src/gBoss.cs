using UnityEngine;

/// <summary>
/// The dino boss (evo.me.bigboss): unit.goatk trades vie by the atk/def rule; at vie 0 it calls
/// dead, which wins and ends the level.
/// </summary>
public class gBoss : MonoBehaviour
{
	public int vie;
	public int def;
	public int atk;

	public void dead()
	{
		Debug.Log("Boss dead");
		easy.me.youwin = true;
		easy.me.finish();
	}
}
