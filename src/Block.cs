using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One tile of the damier board. damier.Action names it and sets iam = i * 10 + a (row stride
/// 10) and dam; team is the team of the rpg unit standing on it, -1 when empty. block_hit is the
/// tiles around it (sides and corners) that exist on the board: where its unit can hit and where
/// damier.close looks for a free place.
/// </summary>
public class Block : MonoBehaviour
{
	public damier dam;
	public int iam;
	public int team = -1;
	public rpg unit;

	public List<Block> block_hit
	{
		get
		{
			// Read from the board each time, so it does not matter which Start runs first.
			List<Block> around = new List<Block>();
			if (dam == null)
				return around;
			int i = iam / 10;
			int a = iam % 10;
			for (int di = -1; di <= 1; di++)
			{
				for (int da = -1; da <= 1; da++)
				{
					if (di == 0 && da == 0)
						continue;
					// a stays inside 0..9 so a tile at a row end never takes one of the next row.
					if (i + di < 0 || a + da < 0 || a + da > 9)
						continue;
					int n = (i + di) * 10 + a + da;
					if (n < dam.allbock.Count && dam.allbock[n] != null)
						around.Add(dam.allbock[n]);
				}
			}
			return around;
		}
	}
}
