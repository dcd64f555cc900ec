using UnityEngine;

/// <summary>
/// The dino boss of evo (evo.me.bigboss). unit.goatk takes vie down by the dino's atk less def
/// and the dino loses the boss's atk less its own def; at vie 0 it calls dead, which wins and
/// ends the level.
/// </summary>
public class gBoss : MonoBehaviour
{
	public int vie = 100;
	public int def = 1;
	public int atk = 1;

	public void dead()
	{
		Debug.Log("Boss dead");
		easy.me.youwin = true;
		easy.me.finish();
	}
}
