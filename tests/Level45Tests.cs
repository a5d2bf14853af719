/*
 * Drives levels 4 and 5 and the menu background through hra. Level 4 covers the locked tech room,
 * office and lift, cipin's place in the toilet, and the lift objective that Fanny4Pack announces
 * once. Level 5 covers remarks given on first entry only, the intro and the ASI talk. The menu
 * test samples the background's motion once a second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Level4Tests
{
    static readonly string[] Mistnosti = { "KCHODBA", "KWC", "KTECHROM" };
    readonly Hra hra = new Hra(4);

    [Fact]
    public void OfficeDoorsAndTheLift()
    {
        // The tech room and office only remark while locked, and the room stays the corridor.
        hra.Projdi("CHTechR");
        Assert.Equal("Zamčeno. Možná?", hra.Bublina());
        Assert.Equal("KCHODBA", hra.Mistnost(Mistnosti));
        hra.Projdi("CHOffice");
        Assert.Equal("Zamčeno.", hra.Bublina());

        // Setting techRoomOtevrena opens the tech room, where cipin shows. Going back to the
        // corridor hides cipin.
        hra.Hraj("set techRoomOtevrena true");
        Assert.Contains("♪ sound_DvereOpen", hra.Projdi("CHTechR"));
        Assert.Equal(("KTECHROM", "pcTechR"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        Assert.True(hra.Vidim("cipin"));
        hra.Projdi("TRChodba");
        Assert.Equal(("KCHODBA", "pcChodba"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        Assert.False(hra.Vidim("cipin"));

        hra.Projdi("CHNextLab");
        Assert.StartsWith("Výtah. Mohl by mě dostat zase nahoru.", hra.Bublina());
        // mamOpenVytah lets the lift load level 5.
        hra.Hraj("set mamOpenVytah true");
        Assert.Contains("scene 5Labs", hra.Projdi("CHNextLab"));
        Assert.NotNull(hra.Skript<Fanny5Pack>());
    }

    [Fact]
    public void CipinInTheToiletOnlyWhileTheTechRoomIsLocked()
    {
        // While the tech room is locked, the toilet shows cipin and leaving it hides cipin.
        hra.Projdi("CHZachod");
        Assert.Equal(("KWC", "pcWc"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        Assert.True(hra.Vidim("cipin"));
        hra.Projdi("ZChodba");
        Assert.Equal(("KCHODBA", "pcChodba"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        Assert.False(hra.Vidim("cipin"));

        // Once the tech room is open, the toilet door neither shows nor hides cipin: forced on,
        // cipin stays on after leaving.
        hra.Hraj("set techRoomOtevrena true");
        hra.Projdi("CHZachod");
        Assert.False(hra.Vidim("cipin"));
        hra.Hraj("set cipin on");
        hra.Projdi("ZChodba");
        Assert.True(hra.Vidim("cipin"));
    }

    [Fact]
    public void LiftObjectiveOnceAndNeverAfterTheVentObjective()
    {
        // With the vent objective already given, the lift neither plays sound_objektiv nor shows
        // the banner. Concat joins both returned lists into one check.
        hra.Hraj("set objektivUzBylventASroubovak true");
        Assert.DoesNotContain("♪ sound_objektiv", hra.Projdi("CHNextLab").Concat(hra.Hraj("wait 1.1")));
        Assert.False(hra.Vidim("ObjektivLevelu"));

        // With the flag cleared, the first lift click shows the lift objective, and a second click
        // gives no objective sound.
        hra.Hraj("set objektivUzBylventASroubovak false", "click CHNextLab", "wait 1.1");
        Assert.True(hra.Vidim("ObjektivLevelu"));
        Assert.Equal("ZJISTI, JAK ZPROVOZNIT VÝTAH", hra.Objektiv());
        Assert.DoesNotContain("♪ sound_objektiv", hra.Hraj("click CHNextLab", "wait 1.1"));
    }
}

public class Level5Tests
{
    static readonly string[] Mistnosti = { "LKOMORA", "LLAB", "LSERVER" };
    readonly Hra hra = new Hra(5);

    [Fact]
    public void LabDoorsCommentOnTheFirstVisitOnly()
    {
        // The 6.5 s wait lets the intro remark close.
        hra.Hraj("wait 6.5");
        hra.Projdi("KLab");
        Assert.Equal(("LLAB", "pcLab", "No, sakra."), (hra.Mistnost(Mistnosti), hra.Kamera().Item3, hra.Bublina()));
        // The 4.1 s wait clears the first remark, so the null check on re-entry proves there is no
        // repeat.
        hra.Hraj("wait 4.1");
        hra.Projdi("LKomora");
        Assert.Equal(("LKOMORA", "pcKomora"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        hra.Projdi("KLab");
        Assert.Null(hra.Bublina());

        hra.Projdi("LServer");
        Assert.Equal(("LSERVER", "pcServer", "Tohle se mi moc nelíbí."), (hra.Mistnost(Mistnosti), hra.Kamera().Item3, hra.Bublina()));
        hra.Hraj("wait 4.1");
        Assert.Contains("♪ sound_DvereOpen", hra.Projdi("SLab"));
        Assert.Equal(("LLAB", "pcLab"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        hra.Projdi("LServer");
        Assert.Null(hra.Bublina());
    }

    [Fact]
    public void IntroObjectiveMenuAndTheAsiTalk()
    {
        // The objective reads ??? by 1.1 s, and the intro remark follows by 1.5 s.
        hra.Hraj("wait 1.1");
        Assert.Equal("???", hra.Objektiv());
        Assert.True(hra.Vidim("ObjektivLevelu"));
        hra.Hraj("wait 0.4");
        Assert.Equal(" Tohle nevypadá jako ... východ.", hra.Bublina());

        // The menu hides both the banner and its button.
        hra.Hraj("click MenuOpen");
        Assert.True(hra.Vidim("Menicko") && hra.Vidim("UiKlikani"));
        Assert.False(hra.Vidim("ObjektivLevelu") || hra.Vidim("ObjektivInfo"));
        hra.Hraj("set UiKlikani off", "set ObjektivInfo on", "click ObjektivInfo");
        Assert.True(hra.Vidim("ObjektivLevelu"));

        // Talking to ASI removes the dialog Button component, so GetComponent returns null.
        // Afterwards Morfeus gives the same short line instead of its usual remark.
        var zmeny = hra.Hraj("click ASI");
        Assert.Equal(" ... ", hra.Bublina());
        Assert.Contains("dialogOkenko button gone", zmeny);
        Assert.Null(hra.Objekt("dialogOkenko").GetComponent<Button>());
        Assert.True(hra.Vidim("UiKlikani"));
        hra.Hraj("click Morfeus");
        Assert.Equal(" ... ", hra.Bublina());
    }
}

public class MenuTests
{
    [Fact]
    public void BackgroundSwingsAroundWhereItStarted()
    {
        // Level 0 holds the Pozadi background.
        var hra = new Hra(0);
        var pozadi = hra.Objekt("Pozadi").GetComponent<RectTransform>();
        // A known start lets offsets be measured from x 5, while y must stay at 7.
        pozadi.anchoredPosition = new Vector2(5, 7);
        var posuny = new List<float>();
        for (var i = 0; i < 40; i++)
        {
            hra.Hraj("wait 1");
            posuny.Add(pozadi.anchoredPosition.x - 5);
            Assert.Equal(7, pozadi.anchoredPosition.y);
        }
        // Over 40 one-second samples, the offset peaks between 95 and 100 on each side. Sampling
        // once a second can miss the exact peak, which is why the lower bound is 95 rather than
        // 100.
        Assert.InRange(posuny.Max(), 95, 100);
        Assert.InRange(posuny.Min(), -100, -95);
    }
}
