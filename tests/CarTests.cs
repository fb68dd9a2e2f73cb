/*
 * Drives car scenes through Play.Run commands and checks how impacts hurt pedestrians and the
 * player, how crime raises the wanted stars, and how the paint shop charges for a repair or gives
 * one for an ad. Each test starts from a new Play, and each Run returns only the text printed
 * during that call.
 */
using UnityEngine;
using Xunit;

public class CarTests
{
    [Fact]
    public void PlayerCarHitsPedestrians()
    {
        Play play = new Play();
        // At speed 5 the hit takes 25 of ped1's 100 health and knocks it down without killing it.
        string hit = play.Run("getin car1", "speed 5", "hit ped1");
        Assert.Equal(75, Engine.Find("ped1").GetComponent<HealScr>().Health);
        Assert.Contains("ped1 falls", hit);
        Assert.Contains("ped1 gets up", play.Run("wait 2"));

        // At speed 30 the hit kills, so ped2 never gets up, and afterwards the status shows one
        // wanted star.
        string kill = play.Run("speed 30", "hit ped2", "wait 2");
        Assert.Contains("ped2 dies", kill);
        Assert.DoesNotContain("ped2 gets up", kill);
        Assert.Contains("wanted stars 1", play.Run("status"));
    }

    [Fact]
    public void CollisionRulesOfSpeedAndVictim()
    {
        Play play = new Play();
        // At speed 1.4 the impact does no damage, so ped1 keeps all 100 health.
        play.Run("getin car1", "speed 1.4", "hit ped1");
        Assert.Equal(100, Engine.Find("ped1").GetComponent<HealScr>().Health);
        play.Run("getout");

        GameObject player = Engine.Find("player");
        Rigidbody trafficCar = Engine.Find("car2").GetComponent<Rigidbody>();
        // A traffic car hitting the player on foot: at 2.9 health stays 100, at 30 it drops by 20,
        // and with the car's traffic script disabled the same impact does nothing.
        trafficCar.velocity = new Vector3(0, 0, 2.9f);
        Engine.Collide(player, trafficCar.gameObject);
        Assert.Equal(100, player.GetComponent<HealScr>().Health);
        trafficCar.velocity = new Vector3(0, 0, 30);
        Engine.Collide(player, trafficCar.gameObject);
        Assert.Equal(80, player.GetComponent<HealScr>().Health);
        Engine.Find("car2").GetComponent<TScarsAITraff>().enabled = false;
        Engine.Collide(player, trafficCar.gameObject);
        Assert.Equal(80, player.GetComponent<HealScr>().Health);

        // A large crime value still stops at 5 stars.
        CopContrlN.Instance.AddCrimeStar(500);
        Assert.Equal(5, CopContrlN.Instance.Stars);
    }

    [Fact]
    public void PayAndSprayRepairsForMoney()
    {
        Play play = new Play();
        PlCtrl.I.ControlMoney.Money = 1500;
        CopContrlN.Instance.AddCrimeStar(40);
        // The car is damaged first so the repair shows in its health, and no offer appears while
        // the car moves at speed 5.
        play.Run("getin car1", "shoot car1 300", "speed 5", "enter spray", "wait 3");
        Assert.False(Engine.Find("ChoicePanel").activeSelf);
        Assert.Contains("ChoicePanel shown", play.Run("speed 0", "wait 1"));

        string paid = play.Run("tap choice 0");
        AboutCar car = Engine.Find("car1").GetComponent<AboutCar>();
        // Choice 0 costs 1000 (1500 - 1000 leaves 500), restores health to 1000, turns the car to
        // yaw 90 and clears the stars.
        Assert.Equal(500, PlCtrl.I.ControlMoney.Money);
        Assert.Equal(1000, car.LifeControl.Health);
        Assert.Equal(90, car.TF.rotation.eulerAngles.y);
        Assert.Contains("car1 is painted", paid);
        Assert.Contains("[sound] RepaintCar plays", paid);
        Assert.Contains("wanted stars 0", play.Run("status"));
        Assert.Contains("BlackScreen hidden", play.Run("wait 3"));

        play.Run("shoot car1 300", "leave spray", "enter spray", "wait 1", "leave spray");
        Assert.Contains("car1 is painted", play.Run("tap choice 1"));
        Assert.Equal(1000, car.LifeControl.Health);
    }

    [Fact]
    public void PayAndSprayWithoutMoneySaysSoAndTheFreeOfferPlaysAnAd()
    {
        Play play = new Play();
        play.Run("getin car1", "shoot car1 300", "enter spray", "wait 1");
        string refused = play.Run("tap choice 0");
        Assert.Contains("DialogText: Not enough money.", refused);
        Assert.DoesNotContain("painted", refused);
        // Money stays at the starting 900, below the 1000 that choice 0 costs.
        Assert.Equal(900, PlCtrl.I.ControlMoney.Money);

        play.Run("tap dialog 0", "leave spray", "enter spray", "wait 1");
        string free = play.Run("tap choice 1");
        Assert.Contains("[ad] a video ad played", free);
        Assert.Equal(1000, Engine.Find("car1").GetComponent<CrLScrN>().Health);

        play.Run("getout", "enter spray", "wait 2");
        // On foot, entering the shop brings no offer.
        Assert.False(Engine.Find("ChoicePanel").activeSelf);
    }
}
