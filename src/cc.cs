/// <summary>
/// What GameManager.Calcul computes: player life and damage, boss attack and life, bot life and
/// attack. The order follows the cases of Calcul.
/// </summary>
public enum cc
{
	Player_life,
	Player_dmg,
	Boss_atk,
	Boss_Life,
	Bot_life,
	Bot_atk
}
