/*
 * Checks the screens and controls around play: the intro and menu, the level-one instructions,
 * flying, walking, the extra cameras, and the owl that punishes flying high. It also covers the
 * end panel, ads between levels and the menu buttons. Each test restarts through Play.Start or
 * Play.Begin, scripts input with Do, and reads back what is shown, printed or positioned.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void TheIntroTellsTheStoryFadesAndOpensTheMenuOfTheLevel()
    {
        Play.Start(0);
        // The intro prints each line of introTxt as it changes, and hides introPanel before
        // startPanel is shown.
        string printed = Play.Output("wait 14");
        Assert.Contains("introTxt: Wake up!", printed);
        Assert.Contains("introTxt: Let's find a new home!", printed);
        Assert.True(printed.IndexOf("introPanel hidden") < printed.IndexOf("startPanel shown"));
        Assert.True(Play.Shown("jaskPic"));

        // A second start in the same test, on a new folder saved at level 2. Its intro leaves
        // introPanel faded to alpha 0.1, and its menu shows that level's title and text.
        Play.Start(2);
        Play.Do("wait 14");
        Assert.Equal(0.1f, Play.Get<UnityEngine.UI.Image>("introPanel").color.a, 3);
        Assert.True(Play.Shown("startPanel"));
        Assert.Equal("Catch 5 Fireflies", Play.Text("menuTytulTxt"));
        Assert.StartsWith("Fly back to your home cave", Play.Text("menuTxt"));
    }

    [Fact]
    public void StartShowsTheGameAndTheLevelsObjectsAndFlies()
    {
        Play.Start(2);
        Play.Do("wait 14", "tap start", "wait 2");
        Assert.True(Play.Shown("graPanel") && Play.Shown("cam") && !Play.Shown("startCam") && !Play.Shown("startPanel"));
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("swietlik").Length);
        Assert.True(Play.Position("nieto").z > 0);
    }

    [Fact]
    public void OnLevelOneTheInstructionsPauseTheGameUntilOk()
    {
        Play.Start(1);
        // Start is tapped without ok, so the instructions stay up and the bat is still at z 0
        // after a second of fast flight.
        Play.Do("wait 14", "tap start", "wait 2", "tilt 0 -0.6", "tap fast", "wait 1");
        Assert.True(Play.Shown("instrukcjePanel"));
        Assert.Equal(0, Play.Position("nieto").z, 1);
        Play.Do("tap ok", "wait 1");
        Assert.False(Play.Shown("instrukcjePanel"));
        Assert.True(Play.Position("nieto").z > 3);
    }

    [Fact]
    public void TiltFliesTurnsAndPitchesTheBatAndFastFliesAtFixedSpeed()
    {
        Play.Begin(1);
        // From y 5, tilt -0.8 for one second moves the bat forward and down and pitches it to 50
        // degrees.
        Play.Put("nieto", 0, 5, 0);
        Play.Do("tilt 0 -0.8", "wait 1");
        Assert.True(Play.Position("nieto").z > 0.3f && Play.Position("nieto").y < 5);
        Assert.Equal(50, Play.Find("nieto").transform.eulerAngles.x, 1);

        // A side tilt of 0.2 turns the bat to a heading of 100 degrees in one second.
        Play.Do("tilt 0.2 -0.62", "wait 1");
        Assert.Equal(100, Play.Find("nieto").transform.eulerAngles.y, 0);

        // The 0.02 s wait lets fast take effect before the start point is read. One second of fast
        // flight then covers 25 × 0.15 = 3.75 units, checked to two places.
        Play.Do("tilt 0 -0.6", "tap fast", "wait 0.02");
        Vector3 before = Play.Position("nieto");
        Play.Do("wait 1");
        Assert.Equal(25 * 0.15f, Vector3.Distance(before, Play.Position("nieto")), 2);
        Assert.Equal(Color.red, Play.Get<UnityEngine.UI.Text>("fasttxt").color);
        // Tapping fast again turns it off and turns the label grey.
        Play.Do("tap fast", "wait 0.1");
        Assert.Equal(Color.grey, Play.Get<UnityEngine.UI.Text>("fasttxt").color);
    }

    [Fact]
    public void TouchingRockTaggedGoraBacksTheBatOff()
    {
        Play.Begin(1);
        Play.Do("tilt 0 -0.6", "tap fast", "wait 0.1");
        // Put against rock at (6, 1, 4.2), the bat is pushed back to a lower z within a second.
        Play.Put("nieto", 6, 1, 4.2f);
        Play.Do("wait 1");
        Assert.True(Play.Position("nieto").z < 4.2f);
    }

    [Fact]
    public void WalkingGoesForwardStandsGoesBackTurnsAndTakesOff()
    {
        Play.Begin(1);
        // Walking switches to cam2. Tilt -0.8 walks forward, -0.58 stands still, -0.3 walks back,
        // and a side tilt of 0.5 turns the bat to 50 degrees in a second.
        Play.Do("tap walk", "tilt 0 -0.8", "wait 1");
        Assert.True(Play.Shown("cam2") && !Play.Shown("cam") && !Play.Bat.flying);
        float z = Play.Position("nieto").z;
        Assert.True(z > 0.5f);
        Play.Do("tilt 0 -0.58", "wait 1");
        Assert.Equal(z, Play.Position("nieto").z, 3);
        Play.Do("tilt 0 -0.3", "wait 1");
        Assert.True(Play.Position("nieto").z < z);
        Play.Do("tilt 0.5 -0.58", "wait 1");
        Assert.Equal(50, Play.Find("nieto").transform.eulerAngles.y, 0);

        float y = Play.Position("nieto").y;
        // Tapping walk again takes off at once, lifting the bat 1 unit and switching back to cam.
        Play.Do("tap walk", "wait 0.02");
        Assert.True(Play.Bat.flying && Play.Shown("cam") && !Play.Shown("cam2"));
        Assert.Equal(y + 1, Play.Position("nieto").y, 1);
    }

    [Fact]
    public void LookingDownOrBackShowsThatCameraForHalfASecond()
    {
        Play.Begin(1);
        // A back tap right after down does not replace downCam, and the main camera and spotLight
        // stay off meanwhile.
        Play.Do("tap down", "tap back", "wait 0.2");
        Assert.True(Play.Shown("downCam") && !Play.Shown("backCam") && !Play.Shown("cam") && !Play.Shown("spotLight"));
        // After the half second, back works; another half second later the main view returns.
        Play.Do("wait 0.4", "tap back", "wait 0.2");
        Assert.True(Play.Shown("backCam") && !Play.Shown("downCam"));
        Play.Do("wait 0.4");
        Assert.True(Play.Shown("cam") && !Play.Shown("backCam") && Play.Shown("spotLight"));
    }

    [Fact]
    public void HighOutOfACaveTheOwlCatchesTheBatAndTheLevelIsLost()
    {
        Play.Begin(1);
        // High at y 9 and outside a cave at z -20: after 5 seconds the owl picture shows and its
        // panel is taller than 100, and 13 more seconds lose the level.
        Play.Put("nieto", 0, 9, -20);
        Play.Do("wait 5");
        Assert.True(Play.Shown("sowaPic"));
        Assert.True(Play.Get<RectTransform>("sowaPanel").sizeDelta.y > 100);
        Play.Do("wait 13");
        Assert.True(Play.Shown("sowaObj") && Play.Shown("koniecPanel"));
        Assert.Equal("Too bad. Remember to stay low. Let's try again!", Play.Text("koniecTxt"));
    }

    [Fact]
    public void GoingLowOrIntoACaveStopsTheOwl()
    {
        Play.Begin(1);
        Play.Put("nieto", 0, 9, -20);
        Play.Do("wait 5");
        // Dropping to y 7 removes the warning and shrinks the panel back to 0.1.
        Play.Put("nieto", 0, 7, -20);
        Play.Do("wait 0.1");
        Assert.False(Play.Shown("sowaPic"));
        Assert.Equal(0.1f, Play.Get<RectTransform>("sowaPanel").sizeDelta.y, 3);

        Play.Put("nieto", 0, 9, -20);
        Play.Do("wait 5");
        // Entering a cave at z 12, even at y 8.5, also stops the owl, and the level is not lost.
        Play.Put("nieto", 0, 8.5f, 12);
        Play.Do("wait 5");
        Assert.False(Play.Shown("sowaPic") || Play.Shown("sowaObj") || Play.Shown("koniecPanel"));
    }

    [Fact]
    public void AHoofLosesLevelSixWithItsTitleAndTextAndSavesNothing()
    {
        Play.Begin(6);
        // Placed at x 0.8, the bat is hit by a hoof at once.
        Play.Put("nieto", 0.8f, 0.5f, 7);
        Play.Do("wait 0.1");
        Assert.True(Play.Shown("koniecPanel") && !Play.Shown("graPanel"));
        Assert.Equal("Ride A Horse", Play.Text("koniecTytulTxt"));
        Assert.StartsWith("Too bad. Keep on moving on the horse", Play.Text("koniecTxt"));
        // The loss keeps poziom at 6 both in memory and in the file.
        Assert.Equal(6, ZapisGry.zapisGry.poziom);
        Assert.Equal("6", Play.Saved("poziom"));
    }

    [Fact]
    public void NextPlaysTheNewLevelsIntroAfterAnAdOnlyWhenOneIsReady()
    {
        Play.Begin(1);
        Play.Do("tilt 0 -0.6", "tap fast", "wait 10");
        // Next after a win loads glowna and plays level 2's intro; no ad is printed while none is
        // ready.
        string printed = Play.Output("tap next", "wait 3");
        Assert.Contains("scene glowna", printed);
        Assert.Contains("introTxt: Should not sleep here.", printed);
        Assert.DoesNotContain("ad video", printed);

        Play.Do("wait 11", "tap start", "wait 2");
        // Ends the level by hand: caveFlies is switched off, koniec is set, and the video
        // placement is marked ready in the stub so that the next tap shows the ad.
        Play.Find("caveFlies").SetActive(false);
        ZapisGry.zapisGry.koniec = true;
        UnityEngine.Advertisements.Advertisement.ready.Add("video");
        Play.Do("wait 0.1");
        Assert.Contains("ad video", Play.Output("tap next", "wait 0.1"));
    }

    [Fact]
    public void WingsOpenOnTheMenuAndCloseTwoSecondsLater()
    {
        Play.Start(1);
        // The wings open with the tap; zwin is still false after one second and true after 2.1
        // seconds.
        Play.Do("wait 14", "tap wings", "wait 1");
        Animator wings = Play.Get<Animator>("cialo");
        Assert.False(wings.GetBool("zwin"));
        Play.Do("wait 1.1");
        Assert.True(wings.GetBool("zwin"));
    }

    [Fact]
    public void MoreGamesOpensTheStorePage()
    {
        Play.Start(1);
        // The stub's OpenURL prints the address, so the store link is read from the output.
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.jalleto.flarehorse", Play.Output("wait 14", "tap more"));
    }

    [Fact]
    public void OnLevelElevenLeadersReportsTheBestTimeAndShowsTheBoard()
    {
        Play.Start(11, 456);
        // Leaders reports the saved best of 456 to the board named by
        // Constants.leaderboard_best_bats, and the output shows the report.
        Assert.Matches("leaderboard " + Constants.leaderboard_best_bats + ": .*456", Play.Output("wait 14", "tap leaders"));
    }
}
