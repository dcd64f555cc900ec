/*
 * Keeps a UI Slider in step with one stat chosen by doo, polling every 0.15 s. Car and character
 * stats come from the selected indices in GameManager; life and energy come from the easy
 * singleton's player and boss scripts or from GameManager. After each read, value steps one unit
 * toward the slider value and the fill colour is sampled from Grad.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Slider_Help : MonoBehaviour
{

    [SerializeField]
    public enum Do
    {
        car_atk,
        car_def,
        car_speed,
        car_nitro,
        slider_life,
        player_life,
        boss_life,
        easy_life,
        energie,
        perso_atk,
        perso_def,
        perso_speed,
        perso_nitro,
        perso_lvl,
        perso_best,
        GameManagerLife,
        boss_energie,
    }

    public Do doo;

    public Slider slide;

    public string str;

    /// <summary>
    /// Integer that moves at most 1 per tick toward slide.value; it only decides when the fill is
    /// recoloured.
    /// </summary>
    public int value;

    public float max = -1;

    public Image Img;

    public Image fill;

    public Gradient Grad;

    public void set_iam()
    {
        
    }

    IEnumerator Start()
    {


        // The Slider and its fill Image are cached before polling starts.
        slide = gameObject.GetComponent<Slider>();

        fill = slide.fillRect.GetComponent<Image>();


        yield return new WaitForSeconds(0.1f);

        // The first update runs about 0.25 s after Start (0.1 s wait plus the 0.15 s initial
        // delay).
        InvokeRepeating("UpdateMe", 0.15f, 0.15f);
    }

    void UpdateMe()
    {
        int save = value;
        if (doo == Do.car_atk)
        {
            slide.value = GameManager.me.car[GameManager.me.incar].atk;
        }
        else if (doo == Do.car_def)
        {
            slide.value = GameManager.me.car[GameManager.me.incar].def;
        }
        else if (doo == Do.car_speed)
        {
            slide.value = GameManager.me.car[GameManager.me.incar].speed;
        }
        else if (doo == Do.car_nitro)
        {
            slide.value = GameManager.me.car[GameManager.me.incar].nitro;
        }

        else if (doo == Do.perso_atk)
        {
            slide.value = GameManager.me.perso[GameManager.me.inperso].atk;
        }
        else if (doo == Do.perso_def)
        {
            slide.value = GameManager.me.perso[GameManager.me.inperso].def;
        }
        else if (doo == Do.perso_lvl)
        {
            slide.value = GameManager.me.perso[GameManager.me.inperso].level;
        }
        else if (doo == Do.perso_nitro)
        {
            slide.value = GameManager.me.perso[GameManager.me.inperso].nitro;
        }
        else if (doo == Do.perso_speed)
        {
            slide.value = GameManager.me.perso[GameManager.me.inperso].speed;
        }
        else if (doo == Do.perso_best)
        {
            slide.value = GameManager.me.perso[GameManager.me.inperso].best;
        }
        else if (doo == Do.player_life)
        {
            // While the player script is null the slider is not written and keeps its last value.
            if(easy.me.scriptplayer!=null)
            {
                slide.value = easy.me.scriptplayer.life;
            }
        }
        else if (doo == Do.boss_life )
        {
            if (easy.me.scriptboss!=null)
            {
                float tempo = easy.me.scriptboss.life;
                // maxValue only grows, so the largest life seen sets the scale: a boss first seen
                // at 500 sets the max to 500, and 250 later shows half a bar.
                if(slide.maxValue<tempo){
                    slide.maxValue = tempo;
                }
                slide.value = tempo;
            }
        }
        else if (doo == Do.easy_life)
        {
            slide.value = easy.me.life;
        }
        else if(doo == Do.GameManagerLife)
        {
            float tempo = GameManager.me.life;
            if (slide.maxValue < tempo)
            {
                slide.maxValue = tempo;
            }
            slide.value = tempo;
        }
        else if (doo == Do.energie)
        {
            if (easy.me.scriptplayer!=null)
            {
                slide.value = easy.me.scriptplayer.Energie;
            }
        }
        else if (doo == Do.boss_energie)
        {
            if (easy.me.scriptboss != null)
            {
                slide.value = easy.me.scriptboss.Energie;
            }
        }





        // Since value moves by one per tick, the colour is re-sampled every tick until value
        // reaches slide.value.
        if (slide.value != value)
        {
            
            if (slide.value > value)
            {
                value++;
            }
            else
            {
                value--;
            }
            
            // Grad is sampled at slide.value / 100, so a value of 50 picks the middle of the
            // gradient.
            fill.color = Grad.Evaluate(slide.value/100.0f);
        }
    }
}
