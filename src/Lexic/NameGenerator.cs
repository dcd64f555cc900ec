using System.Collections.Generic;
using UnityEngine;

namespace Lexic
{
	/// <summary>
	/// Makes names from syllables: a start, zero or one middle and an end, first letter in
	/// capital (e.g. "Ka" + "ro" + "dan" = "Karodan"). It draws up to 20 times for a name not
	/// given yet; if every draw was given already, the 20th is given again.
	/// </summary>
	public class NameGenerator : MonoBehaviour
	{
		static readonly string[] debut = { "ka", "dra", "mor", "el", "tha", "gor", "syl", "va", "bri", "lu", "zan", "fen", "ar", "ro", "qui", "sa" };
		static readonly string[] milieu = { "ro", "li", "an", "er", "ma", "th", "ni", "ve", "o", "ga" };
		static readonly string[] fin = { "dan", "rix", "nor", "wen", "mir", "lor", "gar", "is", "eth", "ak", "on", "elle" };

		private List<string> used = new List<string>();

		public string GetNextRandomName()
		{
			string name = string.Empty;
			// Tries a few times for a name not given yet, then accepts a repeat.
			for (int t = 0; t < 20; t++)
			{
				name = debut[Random.Range(0, debut.Length)];
				if (Random.Range(0, 2) == 1)
				{
					name += milieu[Random.Range(0, milieu.Length)];
				}
				name += fin[Random.Range(0, fin.Length)];
				name = char.ToUpper(name[0]) + name.Substring(1);
				if (!used.Contains(name))
				{
					break;
				}
			}
			used.Add(name);
			return name;
		}
	}
}
