/*
 * Checks the save's round trip. A fresh folder starts on level 1 with music and sound on, values
 * saved with SaveToFile survive a scene load on the same single ZapisGry, and a restart reads them
 * into a new instance.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void ANewSaveStartsOnLevelOneAndWhatIsSavedLoadsNextRunFromOneLastingZapisGry()
    {
        Play.Start(0);
        ZapisGry save = ZapisGry.zapisGry;
        Assert.Equal((1, true, true), (save.poziom, save.muzaJest, save.dzwiekJest));

        save.rekord = 321;
        save.poziom = 4;
        save.muzaJest = false;
        save.SaveToFile();
        SceneManager.LoadScene("glowna");
        Engine.Frame();
        Assert.Same(save, ZapisGry.zapisGry);
        Assert.Single(Engine.objects, o => o.GetComponent<ZapisGry>() != null);
        Assert.Equal(321, ZapisGry.zapisGry.rekord);

        Program.Start(Play.Folder);
        Assert.NotSame(save, ZapisGry.zapisGry);
        Assert.Equal((321, false, true, 4), (ZapisGry.zapisGry.rekord, ZapisGry.zapisGry.muzaJest, ZapisGry.zapisGry.dzwiekJest, ZapisGry.zapisGry.poziom));
    }
}
