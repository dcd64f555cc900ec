/*
 * Fills the shared GameManager lists of character, car and weapon entries from two parallel prefab
 * lists in a shuffled order, giving each filled entry a generated name. create walks objiampresent
 * once and draws each source index at most once. It writes to whichever of the perso, car and
 * weapon lists its flags enable, adding entries when a list is too short and reusing existing ones
 * otherwise. It also rolls stat bonuses that grow with the slot index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Lexic;

public class GenerationGameMan : MonoBehaviour {
    public GameManager gg;
    public List<GameObject> objiam;
    public List<GameObject> objiampresent;

    public List<string> namelist;
    public NameGenerator namegen;
    public GameObject obj;
    public int Count = 0;
    public string base_name;
    public int evry10 = 0;
    public int g;

    public int mutltiplication;

    public int base_agi;
    public int base_def;
    public int base_str;

    public int bonus_agi;
    public int bonus_def;
    public int bonus_str;

    public bool boost_agi = false;
    public bool boost_str = false;
    public bool boost_def = false;

    public bool Perso;
    public bool Car;
    public bool Weapon;


    /// <summary>
    /// Pool of source indices still unused during create; each drawn index is removed, so no prefab
    /// pair is picked twice.
    /// </summary>
    public List<int> intlist;
    /// <summary>
    /// Swaps each element, from the last down, with one at a strictly lower index, because the
    /// integer Random.Range excludes its upper bound i.
    /// </summary>
    public static void ShuffleArray<T>(T[] arr)
    {
        for (int i = arr.Length - 1; i > 0; i--)
        {
            int r = UnityEngine.Random.Range(0, i);
            T tmp = arr[i];
            arr[i] = arr[r];
            arr[r] = tmp;
        }
    }

    public void create()
    {
        intlist.Clear();
        for (int i = 0; i < objiampresent.Count; i++)
        {
            intlist.Add(i);
        }
        // Sorting the indices by fresh random Guids shuffles them; the random draw and removal
        // below still use each index exactly once.
        intlist = intlist.OrderBy(a => System.Guid.NewGuid()).ToList();
        for (int i = 0; i < objiampresent.Count; i++)
        {
            // objiam is indexed with the same value, so it must hold at least as many entries as
            // objiampresent.
            int random = intlist[UnityEngine.Random.Range(0, intlist.Count)];

            //  Perso
            if(Perso)
            {
                if (gg.perso.Count < i + 1)
                {
                    gg.perso.Add(new GameManager.Stuff());
                }
                // A null source leaves whatever prefab the reused entry already held.
                if (objiam[random] != null)
                {
                    gg.perso[i].iam = objiam[random];
                }
                if (objiampresent[random] != null)
                {
                    gg.perso[i].iampresent = objiampresent[random];
                }                
                gg.perso[i].name = namegen.GetNextRandomName();
            }


            // Car
            if(Car)
            {
                if (gg.car.Count < i + 1)
                {
                    gg.car.Add(new GameManager.Stuff());
                }
                if (objiam[random] != null)
                {
                    gg.car[i].iam = objiam[random];
                }
                if (objiampresent[random] != null)
                {
                    gg.car[i].iampresent = objiampresent[random];
                }

                gg.car[i].name = namegen.GetNextRandomName();
            }


            // Weapon
            if(Weapon)
            {
                if (gg.weapon.Count < i + 1)
                {
                    gg.weapon.Add(new GameManager.Stuff());
                }
                if (objiam[random] != null)
                {
                    gg.weapon[i].iam = objiam[random];
                }
                if (objiampresent[random] != null)
                {
                    gg.weapon[i].iampresent = objiampresent[random];
                }

                gg.weapon[i].name = namegen.GetNextRandomName();
            }
       
            // Value


            if (boost_agi)
            {
                // Example for slot i = 4: Random.Range(2f, 4f) truncated gives 2 to 4, so the
                // bonus is 6 to 8; each pass overwrites the field, so after the loop it holds the
                // last slot's roll.
                bonus_agi = i + (int)Random.Range(i * 0.5f, i);
            }

            if (boost_def)
            {
                bonus_def = i + (int)Random.Range(i * 0.5f, i); 
            }

            if (boost_str)
            {
                bonus_str = i + (int)Random.Range(i * 0.5f, i);
            }

            intlist.Remove(random);
        }
    }

    // Update is called once per frame
    void Update () {
    }

}
