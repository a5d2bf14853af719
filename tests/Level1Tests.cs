/*
 * Drives level 1 through hra with command strings (click, wait, set, door, leave) and checks the
 * room, camera tuple, remark text, objective and visibility. Projdi and Hraj return lists of
 * strings, which are searched for sound entries and scene loads. The waits sit just past known
 * times: level-1 remarks close after about 4 s, and the console video ends by 3.1 s.
 */
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.Video;
using Xunit;

public class Level1Tests
{
    /// <summary>
    /// These are the rooms hra.Mistnost chooses among when it reports where the player is.
    /// </summary>
    static readonly string[] Mistnosti = { "Ichodba", "Ipokoj", "Ivytah" };
    readonly Hra hra = new Hra(1);

    /// <summary>
    /// The script is looked up on every access, so each read sees the live flags.
    /// </summary>
    Fanny1Pack Fanny => hra.Skript<Fanny1Pack>();

    /// <summary>
    /// Two console looks (a remark, then the video), 3.1 s for the video to finish and set the
    /// console flag, closing the UiKlikani overlay that would swallow world clicks, then the lift
    /// panel. Together these unlock the way out.
    /// </summary>
    void ProzkoumejKonzoliAPanel() =>
        hra.Hraj("click PokojKonzoleLook", "click PokojKonzoleLook", "wait 3.1", "set UiKlikani off", "click CHVytahPanel");

    [Fact]
    public void DoorsSwitchRoomCameraAndConfiner()
    {
        Assert.Contains("♪ sound_DvereOpen", hra.Projdi("IDpokoj"));
        Assert.Equal("Ipokoj", hra.Mistnost(Mistnosti));
        // Each door sets its own camera tuple as well as the room.
        Assert.Equal((6f, 0.5f, "Pokojcm"), hra.Kamera());

        Assert.Contains("♪ sound_DvereOpen", hra.Projdi("IDchodbap"));
        Assert.Equal("Ichodba", hra.Mistnost(Mistnosti));
        Assert.Equal((6.5f, 0.5f, "Chodbacm"), hra.Kamera());
    }

    [Fact]
    public void LiftOpensOnlyAfterTheExitDoorThenLeadsOn()
    {
        hra.Projdi("IDvytah");
        // Before the exit door has been tried, the lift only remarks and the room stays the
        // corridor.
        Assert.Equal("Zavřený a nefunkční. Škoda.", hra.Bublina());
        Assert.Equal("Ichodba", hra.Mistnost(Mistnosti));

        ProzkoumejKonzoliAPanel();
        // The 4.1 s wait lets the post-exploration remark arrive. After that, clicking the exit
        // door is what opens the lift.
        hra.Hraj("wait 4.1", "click CHDvereVen");
        var zvuky = hra.Projdi("IDvytah");
        Assert.Equal("Ivytah", hra.Mistnost(Mistnosti));
        Assert.Equal((6f, 0.7f, "Vytahcm"), hra.Kamera());
        Assert.StartsWith("Výtah se sám otevřel?", hra.Bublina());
        Assert.Contains("♪ sound_VytahEnter", zvuky);

        Assert.Contains("♪ sound_VytahEnter", hra.Projdi("IDCHvytah"));
        Assert.Equal("Ichodba", hra.Mistnost(Mistnosti));
        // Coming back through the lift gives 0.6 where the room door gave 0.5, so the tuple
        // depends on the door, not only on the room.
        Assert.Equal((6f, 0.6f, "Chodbacm"), hra.Kamera());

        Assert.Contains("scene 2Zazemi", hra.Hraj("click IDNextZazemi"));
        Assert.NotNull(hra.Skript<Fanny2Pack>());
    }

    [Fact]
    public void ConsoleCommentsThenPlaysItsVideoOnce()
    {
        hra.Hraj("click PokojKonzoleLook");
        Assert.StartsWith("Zajímalo by mě zda je ještě funkční.", hra.Bublina());
        // The first look only comments; the console opens on the second look.
        Assert.False(hra.Vidim("KonzoleZazemi"));

        hra.Hraj("click PokojKonzoleLook");
        var video = hra.Objekt("videoKonzole").GetComponent<VideoPlayer>();
        Assert.True(hra.Vidim("KonzoleZazemi") && hra.Vidim("UiKlikani"));
        // timesPlayed counts starts, so reading 1 here and again at the end shows the video never
        // restarts.
        Assert.Equal(1, video.timesPlayed);
        Assert.False(hra.Vidim("PCTextik") || Fanny.KonzoleProzkoumana);

        hra.Hraj("wait 3.1");
        Assert.False(hra.Vidim("videoKonzole"));
        // At 3.1 s, just past the video, the video hides, the text appears and KonzoleProzkoumana
        // is set.
        Assert.True(hra.Vidim("PCTextik") && Fanny.KonzoleProzkoumana);

        hra.Hraj("set PCTextik off", "set UiKlikani off", "click PokojKonzoleLook");
        Assert.True(hra.Vidim("PCTextik"));
        Assert.Equal(1, video.timesPlayed);
    }

    [Fact]
    public void WayOutOpensOnceLiftPanelAndConsoleAreExplored()
    {
        hra.Hraj("click CHDvereVen");
        // Before exploring, the exit door refuses with a remark.
        Assert.Equal("Nebudu odsud odcházet, třeba tu ještě něco najdu.", hra.Bublina());

        ProzkoumejKonzoliAPanel();
        Assert.False(hra.Vidim("DvereVenSmolik"));
        hra.Hraj("wait 4.1");
        Assert.StartsWith("Tak tohle nebyla moc výhra", hra.Bublina());
        Assert.Equal(" ODEJDI Z OBLASTI", hra.Objektiv());

        // The 6 s wait lets the previous remark close before the door is tried. The result shows
        // 1.1 s later: a green outside light, the inner lift light and a new objective.
        var zvuky = hra.Hraj("wait 6", "click CHDvereVen", "wait 1.1");
        Assert.StartsWith("Tak tohle jsem určitě nezavřela já.", hra.Bublina());
        Assert.Equal(Color.green, hra.Objekt("VytahSvetloVenku").GetComponent<Light2D>().color);
        Assert.True(hra.Vidim("VytahSvetloIn"));
        Assert.Equal("NAJDI JINOU CESTU VEN", hra.Objektiv());
        Assert.Contains("♪ sound_objektiv", zvuky);
        // A second try plays no objective sound, so the objective is announced only once.
        Assert.DoesNotContain("♪ sound_objektiv", hra.Hraj("wait 5", "click CHDvereVen", "wait 1.1"));
    }

    [Fact]
    public void ObjectiveShowsAfterASecondAndOnRequestMenuOpens()
    {
        // The banner appears within 1.1 s and is gone by 6.1 s. On request it stays for between
        // 4.9 and 5.1 s.
        hra.Hraj("wait 1.1");
        Assert.True(hra.Vidim("ObjektivLevelu"));
        Assert.Equal("PROZKOUMEJ OPUŠTĚNOU CHODBU A MÍSTNOSTI", hra.Objektiv());
        hra.Hraj("wait 5");
        Assert.False(hra.Vidim("ObjektivLevelu"));

        hra.Hraj("click ObjektivInfo", "wait 4.9");
        Assert.True(hra.Vidim("ObjektivLevelu"));
        hra.Hraj("wait 0.2");
        Assert.False(hra.Vidim("ObjektivLevelu"));

        Assert.Contains("♪ sound_menu", hra.Hraj("click MenuOpen"));
        Assert.True(hra.Vidim("Menicko") && hra.Vidim("UiKlikani"));
        Assert.False(hra.Vidim("MenuOpen"));
    }

    [Fact]
    public void NewerRemarkIsNotClosedByTheOlderTimer()
    {
        // Timeline: plakaty at 0 s, krabice at 3 s. The first remark's timer of about 4 s would
        // fire near 4 s, yet at 4.5 s krabice still shows. At 7.5 s it is closed and JeInvoke is
        // cleared.
        hra.Hraj("click CH_plakaty", "wait 3", "click CH_krabice", "wait 1.5");
        Assert.StartsWith("Bytelné krabice", hra.Bublina());
        hra.Hraj("wait 3");
        Assert.Null(hra.Bublina());
        Assert.False(Fanny.JeInvoke);
    }

    [Fact]
    public void ClosedLiftThenConsoleAlsoCountsAsExplored()
    {
        // Trying the closed lift counts like the panel, so with the console explored,
        // DvereVenSmolik shows. One more console look brings the remark 2.1 s later and hides
        // DvereVenSmolik.
        hra.Hraj("door IDvytah", "click IDvytah", "click PokojKonzoleLook", "click PokojKonzoleLook", "wait 3.1", "set UiKlikani off");
        Assert.True(hra.Vidim("DvereVenSmolik"));
        hra.Hraj("click PokojKonzoleLook", "wait 2.1");
        Assert.StartsWith("Tak tohle nebyla moc výhra", hra.Bublina());
        Assert.False(hra.Vidim("DvereVenSmolik"));
    }
}
