using System.Linq;
using UnityEngine;
using Xunit;

public class VillageTests
{
    [Fact]
    public void Tapped_patient_is_selected_and_cared_at_the_station_and_the_house_crafts_for_gems_until_short()
    {
        Driver d = null;
        Assert.DoesNotContain("Exception", Game.Printed(() => d = Game.Start("Village")));   // no patient's Update before its agent exists
        Patient p = GameObject.Find("Patient1").GetComponent<Patient>();
        d.Do("tap " + Game.At(p.transform.position + Vector3.up));
        Assert.Equal(1, GameManager.me.inperso);
        Assert.Equal(p.info, GameManager.me.info);
        Assert.Null(easy.me.car.GetComponent<Patient>());   // the preview copy
        int atk = GameManager.me.perso[1].atk;
        d.Do("click Care1");
        d.Do("wait 8");   // walks to the Bonus1 station; the house crafts once on its timer
        Assert.Same(p.gameObject, GameObject.Find("Care").GetComponent<Use>().send_Obj);
        Assert.False(p.order);
        Assert.InRange(GameManager.me.perso[1].atk, atk + 18, atk + 21);   // +20, one heal drifts -2..1
        Assert.Equal(60, GameManager.me.gemme);
        Vector3 house = GameObject.Find("0").transform.position;   // SetupVillage named the GameController house
        d.Do("tap " + Game.At(house));
        Assert.Equal(20, GameManager.me.gemme);
        d.Do("wait 1");
        d.Do("tap " + Game.At(house));
        Assert.Equal(20, GameManager.me.gemme);
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "unit(Clone)"));
    }
}
