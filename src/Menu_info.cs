/*
 * Shows one level button in the level grid; its GameObject name is its level number and is the
 * index it reads in GameManager's lvl and lvl_star lists.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_info : MonoBehaviour
{

    public GameObject obj;

    public GameObject cadena;

    public Text txt_score;

    public Text txt_level;

    public bouton bouto;

    public GroupUi group;

    public int iam;

    public Transform[] mono;
    public Vector3 vv;
    // Use this for initialization
    void Start()
    {
        Refresh();

    }

    public void change(int facteur)
    {
        // Multiplies the numeric name by facteur, so button 3 with facteur 10 becomes 30, then
        // redraws.
        name = (int.Parse(gameObject.name) * facteur).ToString();

        Refresh();
    }

    public void Refresh()
    {
        // The score text is shown only for a non-zero entry and is blank otherwise.
        if (GameManager.me.lvl[int.Parse(gameObject.name)] != 0)
        {
            txt_score.text = GameManager.me.lvl[int.Parse(gameObject.name)].ToString();
        }
        else
        {
            txt_score.text = string.Empty;
        }

        if (Menu.me.menu_pre_select_level)
        {
            // In pre-select mode button n shows (n - 1) * 10, so button 3 shows 20.
            int first_level = (int.Parse(gameObject.name) - 1) * 10;
            txt_level.text = string.Empty + first_level;
        }
        else
        {
            group.change(GameManager.me.lvl_star[int.Parse(gameObject.name)]);

            // Level 1 is always unlocked; any other level unlocks only when the level before it
            // has a non-zero score.
            if (int.Parse(gameObject.name) != 1)
            {
                if (GameManager.me.lvl[int.Parse(gameObject.name) - 1] != 0)
                {
                    bouto.enabled = true;
                    cadena.SetActive(false);
                }
                else
                {
                    bouto.enabled = false;
                    cadena.SetActive(true);
                    txt_level.text = string.Empty;
                }
            }
            else
            {
                bouto.enabled = true;
                cadena.SetActive(false);
                txt_level.text = string.Empty + name;
            }
        }
    }

    void Update()
    {
    }
}
