/*
 * Shows a number as a row of child images, lighting the first N and hiding the rest, and refreshes
 * it each frame from the player's life or energy. Start collects the child images without this
 * object's own Image. change repaints only when Update reads a value different from the last one
 * drawn.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class GroupUi : MonoBehaviour
{
    [SerializeField]
    public enum Do
    {
     life, energie, score, money, nothing
    }
    public int count;
    /// <summary>
    /// Starts at -1, so the first non-negative reading differs from it and triggers a repaint.
    /// </summary>
    public int last = -1;
    public Image[] all;
    public Do doo = Do.life;
    public bool active_at_end;
    // Use this for initialization
    void Start()
    {
        all = GetComponentsInChildren<Image>();
        if (gameObject.GetComponent<Image>() != null)
        {
            var newList = all.ToList();
            newList.Remove(gameObject.GetComponent<Image>());
            all = newList.ToArray();
        }
    }

    public void change(int amount)
    {
        // This fallback list can include this object's own Image, which is why both loops below
        // skip it.
        if (all.Length == 0)
        {
            all = GetComponentsInChildren<Image>();
        }
        this.count = amount;
        for (int i = 0; i < all.Length; i++)
        {
            if (all[i].gameObject != this.gameObject)
            {
                all[i].color = new Color(0, 0, 0, 0);
            }
        }
        // Clamp keeps the lit count within the array: amount 7 with 5 images lights all 5, and a
        // negative amount lights none.
        for (int i = 0, g = Mathf.Clamp(count, 0, all.Length); i < g; i++)
        {
            if (all[i].gameObject != this.gameObject)
            {
                all[i].color = Color.white;
            }
        }
        last = amount;
    }
    void Update()
    {        
        int d = last;

        if (easy.me != null && easy.me.isfinish)
        {
            gameObject.SetActive(active_at_end);
        }

        if (doo == Do.life)
        {
            if (easy.me != null && easy.me.scriptplayer != null)
            {
                d = (int)easy.me.scriptplayer.life;
            }
        }
        else if(doo == Do.energie)
        {
            if (easy.me != null && easy.me.scriptplayer != null)
            {
                d = (int)easy.me.scriptplayer.Energie;
            }
        }

        else if (doo == Do.score)
        {

        }

        else if (doo == Do.money)
        {

        }

        if (last != d)
        {
            change(d); 
        }

    }
}
