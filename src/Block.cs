using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One tile of the damier board. damier.Action names it and sets dam and iam = i * 10 + a (row
/// stride 10); team is the team of the rpg unit standing on it, -1 when empty. block_hit is the
/// tiles next to it (sides and corners) on the board: where its unit hits and where damier.close
/// looks for a free place.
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
			List<Block> around = new List<Block>();
			int i = iam / 10;
			int a = iam % 10;
			for (int di = -1; di <= 1; di++)
			{
				for (int da = -1; da <= 1; da++)
				{
					// a + da stays in 0..9, so a tile at a row end never takes one of the next row.
					int n = (i + di) * 10 + a + da;
					if ((di != 0 || da != 0) && i + di >= 0 && a + da >= 0 && a + da <= 9 && n < dam.allbock.Count && dam.allbock[n] != null)
						around.Add(dam.allbock[n]);
				}
			}
			return around;
		}
	}
}
