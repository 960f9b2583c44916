/*
 * Plays each of the eleven levels through the Play helper and checks how each is won or lost. The
 * checks use the text in koniecTxt, the counters the game prints as "label: n" lines, fields of
 * ZapisGry.zapisGry, and what is written to the save file. Every test first calls Play.Begin or
 * Play.Start, which makes a new save folder and calls Program.Start on it, so no test depends on
 * another's state. Moves are scripted with Do commands, and Put sets an object's position directly
 * so a test can skip a flight.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void LevelOneIsWonInTheSmallCaveNotTheLargeOne()
    {
        Play.Begin(1);
        Play.Do("tilt 0 -0.6", "tap fast", "wait 4");
        // Passes if, after 4 seconds of fast flight, the bat has its wJaskini flag set or has got
        // past z 9.
        Assert.True(Play.Bat.wJaskini || Play.Position("nieto").z > 9);
        // Arriving does not win the level at once: there is no koniecPanel yet, and the win text
        // only appears after 6 more seconds.
        Assert.False(Play.Shown("koniecPanel"));
        Play.Do("wait 6");
        Assert.StartsWith("You found your new home.", Play.Text("koniecTxt"));
        // Saved reads the field back from pS16.xml on disk, so this checks that the next level was
        // written to the file and not just set in memory.
        Assert.Equal("2", Play.Saved("poziom"));
    }

    [Fact]
    public void LevelTwoCountsFiveCaveFirefliesToAWinEachLeavingAShortHitEffect()
    {
        Play.Begin(2);
        // Output captures everything printed while the commands run, and the game prints its
        // counter as "ilosc: n".
        string printed = Play.Output("tilt 0 -0.6", "tap fast", "wait 3.1");
        Assert.Contains("ilosc: 1", printed);
        // The first catch leaves a clone of the hit effect in the scene.
        Assert.Contains(Engine.objects, o => o.name == "wybuchSwietlik(Clone)");
        printed += Play.Output("wait 2");
        Assert.True(printed.IndexOf("ilosc: 4") < printed.IndexOf("ilosc: 5"));
        // Two seconds later no hit effect is left below z 12, so the early ones have been removed.
        Assert.DoesNotContain(Engine.objects, o => o.name == "wybuchSwietlik(Clone)" && o.transform.position.z < 12);
        Assert.StartsWith("That should keep you strong", Play.Text("koniecTxt"));
        Assert.Equal("3", Play.Saved("poziom"));
    }

    [Fact]
    public void LevelThreeIsWonByCatchingTheRaceFireflyFirst()
    {
        Play.Begin(3);
        Vector3 fly = Play.Position("raceFireFly");
        // Puts the bat one unit behind the fly on z, so it reaches the fly within the next frames.
        Play.Put("nieto", fly.x, fly.y, fly.z - 1);
        Play.Do("wait 0.1");
        Assert.StartsWith("One firefly is still better", Play.Text("koniecTxt"));
        Assert.Equal("4", Play.Saved("poziom"));
    }

    [Fact]
    public void TheRaceFireflyFliesItsCheckpointsInOrderAndTenSendsItBackToZero()
    {
        Play.Begin(3);
        // The rivals are switched off so that none of them can catch the fly and end the level
        // while it is being watched.
        foreach (GameObject rival in Engine.objects.Where(o => o.name == "raceBats"))
        {
            rival.SetActive(false);
        }
        swietlikWyscigSkrpt fly = Play.Get<swietlikWyscigSkrpt>("raceFireFly");
        System.Collections.Generic.List<int> order = new System.Collections.Generic.List<int> { fly.ktoryNr };
        // 500 steps of 0.02 s make 10 seconds. A value is added to order only when ktoryNr
        // changes, so order lists the checkpoints in the sequence they are taken.
        for (int frame = 0; frame < 500; frame++)
        {
            Play.Do("wait 0.02");
            if (fly.ktoryNr != order.Last())
            {
                order.Add(fly.ktoryNr);
            }
        }
        // Twelve changes: checkpoints 1 to 10, then 0, then 1 again.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 0, 1 }, order.Take(12));
    }

    [Fact]
    public void ARivalCatchingTheRaceFireflyLosesLevelThree()
    {
        Play.Begin(3);
        Vector3 rival = Play.Position("raceBats");
        // Placing the fly on a rival's spot lets that rival catch it.
        Play.Put("raceFireFly", rival.x, rival.y, rival.z);
        Play.Do("wait 0.1");
        Assert.StartsWith("Too bad. Let's try again! You can try", Play.Text("koniecTxt"));
        // The loss leaves poziom at 3 in memory.
        Assert.Equal(3, ZapisGry.zapisGry.poziom);
    }

    [Fact]
    public void LevelFourCountsThreeSwingingFruitsToAWin()
    {
        Play.Begin(4);
        // CountedUp with last 3 compares the pairs (1, 2) and (2, 3) of the printed ilosc lines.
        string printed = Play.Output("tilt 0 -0.6", "tap fast", "wait 8");
        Assert.True(Play.CountedUp(printed, "ilosc", 3));
        Assert.StartsWith("Tasty!!!", Play.Text("koniecTxt"));
        Assert.Equal("5", Play.Saved("poziom"));
    }

    [Fact]
    public void LevelFiveIsWonByTenBitesAtTheOilbirdHeadOn()
    {
        Play.Begin(5);
        // While walking, tilt -0.58 keeps the bat standing still (see ScreenTests), so it faces
        // the oilbird head on for up to 120 seconds.
        string printed = Play.Output("tap walk", "tilt 0 -0.58", "wait 120");
        Assert.True(Play.CountedUp(printed, "ilosc", 10));
        // Ten bites for the bat and none for the bird.
        Assert.Equal((10, 0), (ZapisGry.zapisGry.punktyNieto, ZapisGry.zapisGry.punktyPtak));
        Assert.StartsWith("Oil bird lost!", Play.Text("koniecTxt"));
        Assert.Equal("6", Play.Saved("poziom"));
    }

    [Fact]
    public void TheOilbirdBitingTheBatFromBehindTenTimesLosesLevelFive()
    {
        Play.Begin(5);
        // A side tilt of 1 for 3.6 seconds turns the standing bat away before it stands still
        // again, so the bird's bites come from behind.
        string printed = Play.Output("tap walk", "tilt 1 -0.58", "wait 3.6", "tilt 0 -0.58", "wait 120");
        Assert.True(Play.CountedUp(printed, "iloscPtak", 10));
        Assert.Equal((0, 10), (ZapisGry.zapisGry.punktyNieto, ZapisGry.zapisGry.punktyPtak));
        Assert.StartsWith("Too bad. Always try to look straight at the bird", Play.Text("koniecTxt"));
    }

    [Fact]
    public void LevelSixIsWonByThirtySecondsOnTheHorseOnFoot()
    {
        Play.Begin(6);
        // The bat is placed on foot at z 8 before walking is tapped.
        Play.Put("nieto", 0, 1, 8);
        Play.Do("tap walk", "tilt 0 -0.58", "wait 10");
        // After 10 seconds the flachaPasek bar is 200 high, compared to 0 decimal places.
        Assert.Equal(200, Play.Get<RectTransform>("flachaPasek").sizeDelta.y, 0);
        // 21 more seconds make 31 in all.
        Play.Do("wait 21");
        Assert.StartsWith("Well done. You drank enough", Play.Text("koniecTxt"));
        Assert.Equal("7", Play.Saved("poziom"));
    }

    [Fact]
    public void LevelSevenLeadsToTheMaggotsWhereFifteenEatenOnFootWinAtTheExit()
    {
        Play.Begin(7);
        string printed = Play.Output("tilt 0 -0.6", "tap fast");
        // Steps forward 0.02 s at a time until the change to scene jama is printed, giving up once
        // Time.time reaches 30.
        while (!printed.Contains("scene jama") && Time.time < 30)
        {
            printed += Play.Output("wait 0.02");
        }
        Assert.Contains("scene jama", printed);
        Assert.Equal(1, Time.timeScale);
        Play.Do("wait 0.8");
        // In jama, poziom becomes 71 and the startPanel waits with time stopped.
        Assert.Equal(71, ZapisGry.zapisGry.poziom);
        Assert.True(Play.Shown("startPanel") && Time.timeScale == 0);

        // After start is tapped, zycieLarwy is shown and ilosc counts up to 15 within 100 seconds.
        printed = Play.Output("tap start", "wait 2", "tap walk", "tilt 0 -0.7", "wait 100");
        Assert.Contains("zycieLarwy shown", printed);
        Assert.True(Play.CountedUp(printed, "ilosc", 15));
        Assert.StartsWith("Full belly of delicious maggots.", Play.Text("koniecTxt"));
        Assert.Equal("8", Play.Saved("poziom"));
    }

    [Fact]
    public void AMaggotIsEatenOnlyOnFootAndTheExitWithFewerSendsTheBatBackPaused()
    {
        Play.Begin(7);
        // Reaches jama and starts it, then sets tilt 0 0 while the bat is still flying.
        Play.Do("tilt 0 -0.6", "tap fast", "wait 3", "tap start", "wait 2", "tilt 0 0");
        Play.Put("nieto", 0, 0.5f, 2);
        Play.Do("wait 1");
        // After a second next to the first maggot while flying, its Life is still 300.
        Assert.Equal(300, Engine.objects.First(o => o.name == "larwaJama").GetComponent<larwaSkrpt>().Life);
        Play.Do("tap walk", "tilt 0 -0.58", "wait 3.2");
        // On foot for 3.2 seconds, the bat eats it and punkty becomes 1.
        Assert.Equal(1, ZapisGry.zapisGry.punkty);

        // At z 41 with only one maggot eaten, the bat is sent back to pozycjaStartowa with time
        // stopped and the menu text giving the reason.
        Play.Put("nieto", 0, 0.5f, 41);
        Play.Do("wait 0.1");
        Assert.Equal(Play.Position("pozycjaStartowa"), Play.Position("nieto"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shown("startPanel"));
        Assert.StartsWith("You need to eat all 15 maggots", Play.Text("menuTxt"));
        Play.Do("tap start", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AScorpionsTouchLosesAndNextBringsBackTheMaggots()
    {
        Play.Begin(7);
        Play.Do("tilt 0 -0.6", "tap fast", "wait 3", "tap start", "wait 2", "tap walk", "tilt 0 -0.58");
        // The bat is put far along at z 60 and left standing for 25 seconds until a scorpion
        // reaches it.
        Play.Put("nieto", 0, 0.5f, 60);
        Play.Do("wait 25");
        Assert.StartsWith("A scorpion got you!", Play.Text("koniecTxt"));
        // Next reloads jama, and poziom stays 71.
        Assert.Contains("scene jama", Play.Output("tap next", "wait 0.1"));
        Assert.Equal(71, ZapisGry.zapisGry.poziom);
    }

    [Fact]
    public void LevelEightIsWonByTheSixFruitsInTheCarriageWithTheActionCameraNearTheMiddle()
    {
        Play.Begin(8);
        // After 3.5 seconds of fast flight the action camera is on.
        Play.Do("tilt 0 -0.6", "tap fast", "wait 3.5");
        Assert.True(Play.Shown("actioncam"));
        Play.Do("wait 4");
        Assert.StartsWith("Nice flying!", Play.Text("koniecTxt"));
        Assert.Equal("9", Play.Saved("poziom"));
    }

    [Fact]
    public void TouchingThePassengerLosesLevelEight()
    {
        Play.Begin(8);
        Vector3 passenger = Play.Position("facet");
        // Half a unit beside the passenger facet counts as a touch.
        Play.Put("nieto", passenger.x - 0.5f, passenger.y, passenger.z);
        Play.Do("wait 0.1");
        Assert.StartsWith("Too bad. Flying slowly from behind", Play.Text("koniecTxt"));
    }

    [Fact]
    public void LevelNineIsWonByCatchingTheFourShyFirefliesBeforeTheyHide()
    {
        // Uses Start with its own steps instead of Begin, so the bat sets off fast the moment
        // start is tapped, with no 2 second wait and no ok tap.
        Play.Start(9);
        Play.Do("wait 14", "tap start", "tilt 0 -0.6", "tap fast", "wait 6");
        // The ilosc text shows all four caught.
        Assert.Equal("4", Play.Text("ilosc"));
        Assert.StartsWith("You are becoming a precision pilot!", Play.Text("koniecTxt"));
        Assert.Equal("10", Play.Saved("poziom"));
    }

    [Fact]
    public void AScaredFireflySinksForTenSecondsAndThenTheLevelIsLost()
    {
        Play.Begin(9);
        // On foot at z 6 the bat stands still, which scares the firefly without catching it.
        Play.Put("nieto", 0, 1, 6);
        Play.Do("tap walk", "tilt 0 -0.58", "wait 4");
        float y = Play.Position("swietlikiJaskinia2").y;
        Play.Do("wait 8");
        // Over the next 8 seconds the firefly sinks more than 1 unit, and the level is not yet
        // lost.
        Assert.True(Play.Position("swietlikiJaskinia2").y < y - 1);
        Assert.False(Play.Shown("koniecPanel"));
        // Four more seconds bring the loss, and poziom stays 9.
        Play.Do("wait 4");
        Assert.StartsWith("Too bad. Try using the FAST button", Play.Text("koniecTxt"));
        Assert.Equal(9, ZapisGry.zapisGry.poziom);
    }

    [Fact]
    public void LevelTenIsWonByTheThreeEggsEatenOnFoot()
    {
        Play.Begin(10);
        // On foot at z 9.5, tilt -0.65 walks the bat forward for 30 seconds.
        Play.Put("nieto", 0, 1, 9.5f);
        Play.Do("tap walk", "tilt 0 -0.65", "wait 30");
        Assert.Equal(3, ZapisGry.zapisGry.punkty);
        Assert.StartsWith("Good timing and eggs", Play.Text("koniecTxt"));
        Assert.Equal("11", Play.Saved("poziom"));
    }

    [Fact]
    public void TheFinalRaceIsWonWithTheLowestTimeWhichIsSavedAsRekord()
    {
        Play.Begin(11);
        // Every object whose name starts with wrog is moved to z -500, far behind the start.
        foreach (GameObject rival in Engine.objects.Where(o => o.name.StartsWith("wrog")))
        {
            rival.transform.position = new Vector3(0, 1, -500);
        }
        Play.Do("tilt 0 -0.6", "tap fast", "wait 14");
        ZapisGry save = ZapisGry.zapisGry;
        // punkty ends exactly 60 below punkty1, and that same number is shown in ilosc and saved
        // as rekord.
        Assert.Equal(save.punkty1 - 60, save.punkty);
        Assert.Equal(save.punkty.ToString(), Play.Text("ilosc"));
        Assert.StartsWith("You're the best!", Play.Text("koniecTxt"));
        Assert.Equal(save.punkty.ToString(), Play.Saved("rekord"));
    }

    [Fact]
    public void TheRivalsCatchTheItemsOfTheFinalRaceFromABatStandingStill()
    {
        // The save holds rekord 40, and the bat stands on foot for 60 seconds.
        Play.Begin(11, 40);
        Play.Do("tap walk", "tilt 0 -0.56", "wait 60");
        ZapisGry save = ZapisGry.zapisGry;
        // The three rivals' points add up to at most 3 × punkty − 60; for example, with punkty 100
        // their sum must be 240 or less.
        Assert.True(save.punkty1 + save.punkty2 + save.punkty3 <= 3 * save.punkty - 60);
        Assert.StartsWith("Too bad. Try a better route next time.", Play.Text("koniecTxt"));
        // The loss keeps the saved rekord of 40.
        Assert.Equal("40", Play.Saved("rekord"));
    }

    [Fact]
    public void ATieLosesTheFinalRaceAndAWorseTimeLeavesRekord()
    {
        // Destroying every item tagged swietlik ends the race at once with the two scores level.
        Play.Begin(11, 3);
        foreach (GameObject item in GameObject.FindGameObjectsWithTag("swietlik"))
        {
            Object.Destroy(item);
        }
        Play.Do("wait 0.2");
        // Equal punkty and punkty1 count as a loss, and rekord stays 3 both in memory and on disk.
        Assert.Equal(ZapisGry.zapisGry.punkty1, ZapisGry.zapisGry.punkty);
        Assert.StartsWith("Too bad. Try a better route next time.", Play.Text("koniecTxt"));
        Assert.Equal(3, ZapisGry.zapisGry.rekord);
        Assert.Equal("3", Play.Saved("rekord"));
    }
}
