/*
 * Shows one game value in a UI Text, chosen by the Do setting and refreshed every 0.15 s. Start
 * grabs the Text on the same object and schedules UpdateMe. Each tick, UpdateMe reads the
 * singletons GameManager.me, easy.me and Menu.me into a string. If that string differs from last,
 * it either writes it with prefix and suffix or, in instantaner mode, counts the shown integer
 * toward it. The info mode also schedules after, which clears easy.me.info.
 */
using UnityEngine;
using UnityEngine.UI;

public class Txt_Help_gui : MonoBehaviour {


	/// <summary>
	/// UpdateMe has no branch for nothing, best_score, level_car, level_weapon or any weapon_
	/// value, so with those the value stays empty.
	/// </summary>
	public enum Do
	{
		nothing,
		basic,
		Money,
		best_score,
		cost_car,
		cost_perso,
		cost_weapon,
		score,
		score_distance,
		life,
		info,
		combo,
		time,
		name_perso,
		name_car,
		name_weapon,
		level_perso,
		level_car,
		level_weapon,
		perso_atk,
		perso_def,
		perso_speed,
		perso_nitro,
		car_atk,
		car_def,
		car_speed,
		car_nitro,
		weapon_atk,
		weapon_def,
		weapon_speed,
		weapon_nitro,
		ilvl,
		ggatk,
		ggdef,
		ggmatk,
		inlvl,
		gold_bonus,
		Gminfo,
		Gmconsol,
		dps,
		GmLife,
		Gemme,
		booslife,

	}

	public Do doo;

    public Text txt;

    /// <summary>
    /// The prefix and suffix wrap the value only when instantaner is false; count mode writes the
    /// bare number.
    /// </summary>
    public string str_before;
    public string str_after;

    /// <summary>
    /// Once easy.me.isfinish is true, UpdateMe sets this object's active state to this value on
    /// every tick.
    /// </summary>
    public bool active_at_end;

    /// <summary>
    /// The value is parsed as a float and formatted with GameManager.me.txt_int before the prefix
    /// and suffix are added.
    /// </summary>
    public bool use_special_string;

    /// <summary>
    /// When true, the text counts toward the new integer over several ticks instead of jumping to
    /// it.
    /// </summary>
    public bool instantaner;

    public int iam;
	/// <summary>
	/// Holds the raw value from the last write, or the number currently shown in count mode, so
	/// unchanged values cause no write.
	/// </summary>
	public string last;

	// Use this for initialization
	void Start () {
	
        txt = GetComponent<Text>();

        if(GameManager.me.police != null)
        {
        }


		// The method is called by name, so renaming UpdateMe stops all updates without a compile
		// error.
		InvokeRepeating("UpdateMe",0.150f,0.150f);

	}

	/// <summary>
	/// Scheduled from the info branch to blank easy.me.info.
	/// </summary>
	public void after()
		{

		easy.me.info = "";
		}
	void UpdateMe ()
	{


        string txts = "";





		if(easy.me != null)
		if(easy.me.isfinish)

		{

            // UpdateMe does not return here, so the rest of the method still runs on this tick.
            gameObject.SetActive(active_at_end);


		}



        if (doo == Do.Money)
        {
            txts = GameManager.me.money.ToString();
        }
        if (doo == Do.cost_car)
        {
            if (GameManager.me.car[Menu.me.page].igot)
            {
                txts = "";
            }
            else
            {
                // An item already owned shows an empty string; otherwise the price is Cost times
                // page, e.g. Cost 100 on page 3 gives "300" and page 0 gives "0".
                txts = (Menu.me.Cost * (Menu.me.page)).ToString();
            }
        }
        if (doo == Do.cost_perso)
        {
            if (GameManager.me.perso[Menu.me.page].igot)
            {
                txts = "";
            }
            else
            {
                txts = (Menu.me.Cost * (Menu.me.page)).ToString();
            }
        }
        if (doo == Do.cost_weapon)
        {
            if (GameManager.me.weapon[Menu.me.page].igot)
            {
                txts = "";
            }
            else
            {
                txts = (Menu.me.Cost * (Menu.me.page)).ToString();
            }
        }
        if (doo == Do.basic)
        {
            txts = "";

        }
		if (doo == Do.score)
		{
            // A zero value shows as empty rather than "0"; the next three modes do the same.
            if(easy.me.score != 0)
                txts = easy.me.score.ToString();
            else
                txts = "";
		}
		if (doo == Do.score_distance)
		{
			if(easy.me.score_distance != 0)
				txts = easy.me.score_distance.ToString();
			else
				txts = "";
		}
		if (doo == Do.life)
        {
            if(easy.me.life != 0)
                txts = easy.me.life.ToString();
            else
                txts = "";

        }
		if (doo == Do.combo)
		{
			if(easy.me.combo != 0)
				txts = easy.me.combo.ToString();
			else
				txts = "";

		}
	
		if (doo == Do.info)	
		    {
            if(easy.me != null)
			txts = easy.me.info;
			// The IsInvoking check keeps at most one clear pending, so a message is blanked about
			// 0.75 s after it first appears.
			if(easy.me != null)
			if(easy.me.info != "")
			if(!IsInvoking("after"))
			    Invoke("after",0.75f);

			}
		
		if (doo == Do.time)
		{

			// Hour and minute are not zero-padded, so 9:05 shows as "9:5".
			txts = System.DateTime.Now.Hour.ToString()+":"+System.DateTime.Now.Minute.ToString();

		}
		if (doo == Do.name_perso)
		{
            txts = GameManager.me.perso[GameManager.me.inperso].name.ToString();

		}
		if (doo == Do.name_car)
		{

            txts = GameManager.me.car[GameManager.me.incar].name.ToString();

		}
		if (doo == Do.name_weapon)
		{

            txts = GameManager.me.weapon[GameManager.me.inweapon].name.ToString();

		}
		if (doo == Do.level_perso)
		{

            txts = GameManager.me.perso[GameManager.me.inperso].level.ToString();

		}
		if (doo == Do.ilvl)
		{

            txts = GameManager.me.ilvl.ToString();

		}
		if (doo == Do.ggatk)
		{

            txts = GameManager.me.atk.ToString();

		}
		if (doo == Do.ggdef)
		{

            txts = GameManager.me.def.ToString();

		}
		if (doo == Do.ggmatk)
		{

            txts = GameManager.me.mtk.ToString();

		}
		if (doo == Do.inlvl)
		{

            txts = GameManager.me.inlevel.ToString();

		}
		if (doo == Do.GmLife)
		{

			txts = GameManager.me.life.ToString();
			
		}
		if (doo == Do.perso_atk)
		{

            txts = GameManager.me.perso[GameManager.me.inperso].atk.ToString();

		}
		if (doo == Do.perso_def)
		{

            txts = GameManager.me.perso[GameManager.me.inperso].def.ToString();

		}
		if (doo == Do.perso_speed)
		{

            txts = GameManager.me.perso[GameManager.me.inperso].speed.ToString();

		}
		if (doo == Do.perso_nitro)
		{

            txts = GameManager.me.perso[GameManager.me.inperso].nitro.ToString();

		}
        if (doo == Do.car_atk)
        {

            txts = GameManager.me.car[GameManager.me.incar].atk.ToString();

        }
        if (doo == Do.car_def)
        {

            txts = GameManager.me.car[GameManager.me.incar].def.ToString();

        }
        if (doo == Do.car_nitro)
        {

            txts = GameManager.me.car[GameManager.me.incar].nitro.ToString();

        }
        if (doo == Do.car_speed)
        {

            txts = GameManager.me.car[GameManager.me.incar].speed.ToString();

        }
		if (doo == Do.gold_bonus)
		{

			txts = GameManager.me.gold_bonus.ToString();

		}
		if (doo == Do.Gminfo)
		{
			
			txts = GameManager.me.info;
			
		}
		if (doo == Do.Gemme)
		{

			if(GameManager.me != null)
			txts = GameManager.me.gemme.ToString();
			
		}
		if (doo == Do.Gmconsol)
		{
			
			txts = GameManager.me.consol;
			
		}
		if (doo == Do.dps)
		{
			txts = GameManager.me.txt_int(easy.me.dps);
			
		}

		if (doo == Do.booslife)
		{
			// If no boss is set, the value stays empty.
			if(easy.me.scriptboss != null)
			txts = easy.me.scriptboss.life.ToString();
			
		}


		// In count mode last is the shown number, so this test keeps passing on each tick until
		// the text reaches the target.
		if (last != txts)
        {

			// Each branch here parses both last and txts with int.Parse; a blank one counts as 0.
			// The shown number steps toward the new value, by 10 then by 1, and last keeps it.
			if (instantaner)
		    {
				if (string.IsNullOrEmpty(last)) last = "0";
				// From here on the target must be an integer string, because int.Parse reads it.
				if (txts == string.Empty) txts = "0";
				
				// One tick can move up to 11. For last 37 and target 5, the big step gives 27,
				// then the small step gives 26. Later ticks go 15, 14 and so on by 1 until 5.
				if (int.Parse(last) > (int.Parse(txts) + 10))
			    {

					txt.text = (int.Parse(last) - 10).ToString();

					last = txt.text;
					}

				if (int.Parse(last) < (int.Parse(txts) - 10))
			    {

					txt.text = (int.Parse(last) + 10).ToString();
					
					last = txt.text;
					
					}


				if (int.Parse(last) > (int.Parse(txts)))
			    {
					txt.text = (int.Parse(last) - 1).ToString();
					
					last = txt.text;
					
					}

				if (int.Parse(last) < (int.Parse(txts)))
			    {

					txt.text = (int.Parse(last) + 1).ToString();
					
					last = txt.text;
					
					}
		            


			}else
			{
				
				string shown = txts;

				if(use_special_string)
				{
					float value = 0f;
					// If parsing fails, value stays 0 and the text shows the formatted zero.
					float.TryParse(txts, out value);
					shown = GameManager.me.txt_int(value);
				}
				
				txt.text = str_before+shown+str_after;
				// last stores the raw value, not the decorated text, so the next comparison is
				// against txts.
				last = txts;
				

			
			}
		}
		


	}



}
