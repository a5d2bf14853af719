/*
 * Drives level 3 through hra: the doors of the lobby, corridor, reception, tech room and changing
 * room, the laser gate and the hand-over to the cat, the reception PC and the lockers. Later
 * states are reached by setting flags such as MámKartuZeSkrinky, InfoZRecepce and BranaVLobbyOpen.
 * Each stage checks visibility, remark text, the objective and the returned strings for sounds,
 * scene loads and removed objects.
 */
using UnityEngine.InputSystem;
using UnityEngine.Video;
using Xunit;

public class Level3Tests
{
    /// <summary>
    /// These are the rooms hra.Mistnost chooses among.
    /// </summary>
    static readonly string[] Mistnosti = { "LLOBBY", "LCHODBA", "LRECEPCE", "LTECH", "LSATNA" };
    readonly Hra hra = new Hra(3);

    /// <summary>
    /// The script is looked up on each access, so InfoZRecepce and SkrinkaJeSpravna are read live.
    /// </summary>
    Fanny3Pack Fanny => hra.Skript<Fanny3Pack>();

    [Fact]
    public void DoorsOfLobbyCorridorReceptionTechRoomAndChangingRoom()
    {
        hra.Projdi("LChodba");
        Assert.Equal(("LCHODBA", (6f, 0.6f, "pcChodba")), (hra.Mistnost(Mistnosti), hra.Kamera()));
        hra.Projdi("CHRecepce");
        Assert.Equal(("LRECEPCE", "pcRecepce"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        // cipinanek shows in the reception and is hidden by entering the tech room. Coming back
        // shows it again, and the corridor hides it.
        Assert.True(hra.Vidim("cipinanek"));

        hra.Projdi("RTechR");
        // Without the card, the tech room door only remarks and the room stays the reception.
        Assert.Equal("Zavřený, ale daly by se otevřít kartou.", hra.Bublina());
        Assert.Equal("LRECEPCE", hra.Mistnost(Mistnosti));
        // Both the card flag and a visible karticanda are set. Entering with sound_KartaTech then
        // hides karticanda.
        hra.Hraj("set MámKartuZeSkrinky true", "set karticanda on");
        Assert.Contains("♪ sound_KartaTech", hra.Projdi("RTechR"));
        Assert.Equal(("LTECH", "pcTechRom"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        Assert.False(hra.Vidim("karticanda") || hra.Vidim("cipinanek"));

        hra.Projdi("TRRecepce");
        Assert.Equal(("LRECEPCE", "pcRecepce"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        Assert.True(hra.Vidim("cipinanek"));
        hra.Projdi("RChodba");
        Assert.Equal(("LCHODBA", "pcChodba"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        Assert.False(hra.Vidim("cipinanek"));
        hra.Projdi("CHSatna");
        Assert.Equal(("LSATNA", "pcSatna"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        hra.Projdi("SChodba");
        Assert.Equal("LCHODBA", hra.Mistnost(Mistnosti));
        hra.Projdi("CHLobby");
        // Reached from the corridor, the lobby camera uses 7 where the other rooms use 6.
        Assert.Equal(("LLOBBY", (7f, 0.7f, "pcLobby")), (hra.Mistnost(Mistnosti), hra.Kamera()));

        hra.Projdi("LNextLvl");
        // The gate only remarks until BranaVLobbyOpen is set. After that it loads level 4.
        Assert.StartsWith("Brána. Na rozdíl od té na druhé straně", hra.Bublina());
        hra.Hraj("set BranaVLobbyOpen true");
        Assert.Contains("scene 4Kancl", hra.Projdi("LNextLvl"));
        Assert.NotNull(hra.Skript<Fanny4Pack>());
    }

    [Fact]
    public void LaserThenTheCatTakesControl()
    {
        // Before the laser is examined, the cat only remarks within 0.6 s and Zoey keeps control.
        hra.Hraj("click KocourLazerOn", "wait 0.6");
        Assert.StartsWith(" Čičmunďák.", hra.Bublina());
        Assert.True(hra.Objekt("SwitchChars").GetComponent<CharacterSwitch>().ZoeyAktivni);

        // Examining the laser sets the objective and shows the banner.
        hra.Hraj("click Laser", "wait 0.6");
        Assert.StartsWith("Nějaká brána, se zabezpečením z laserů", hra.Bublina());
        Assert.Equal("ZJISTI, JAK VYPNOUT LASEROVÉ ZABEZPEČENÍ U RECEPCE", hra.Objektiv());
        Assert.True(hra.Vidim("ObjektivLevelu"));

        // Now the cat click removes KocourLazerOn, resets the cursor, hides the menu button and
        // updates the objective. 0.6 s later, input moves from Zoey to Chip.
        var zmeny = hra.Hraj("click KocourLazerOn");
        Assert.Contains("KocourLazerOn gone", zmeny);
        Assert.Contains("cursor defaultCursor", zmeny);
        Assert.False(hra.Vidim("MenuOpen"));
        Assert.Equal("ZJISTI JAK S KOCOUREM VYPNOUT LASEROVÉ ZABEZPEČENÍ", hra.Objektiv());
        hra.Hraj("wait 0.6");
        Assert.False(hra.Objekt("SwitchChars").GetComponent<CharacterSwitch>().ZoeyAktivni);
        Assert.False(hra.Objekt("ZoeyPostava").GetComponent<PlayerInput>().enabled);
        Assert.True(hra.Objekt("ChipPostava").GetComponent<PlayerInput>().enabled);
    }

    [Fact]
    public void ReceptionPcPlaysItsVideoOnceThenGivesTheInfo()
    {
        // The PC panel opens over UiKlikani and hides inventarik. Its text waits for the video.
        hra.Hraj("click PocitacRecepce");
        var video = hra.Objekt("videoKonzole").GetComponent<VideoPlayer>();
        Assert.True(hra.Vidim("PCRecepce") && hra.Vidim("UiKlikani"));
        Assert.False(hra.Vidim("PcTextiky") || hra.Vidim("inventarik"));
        Assert.Equal(1, video.timesPlayed);

        // At 3.1 s the video is gone, the text shows and InfoZRecepce is set.
        hra.Hraj("wait 3.1");
        Assert.False(hra.Vidim("videoKonzole"));
        Assert.True(hra.Vidim("PcTextiky") && Fanny.InfoZRecepce);

        // Reopening shows the text without restarting the video.
        hra.Hraj("set PcTextiky off", "set UiKlikani off", "click PocitacRecepce");
        Assert.True(hra.Vidim("PcTextiky"));
        Assert.Equal(1, video.timesPlayed);
    }

    [Fact]
    public void LockersFollowTheProgress()
    {
        // Without the reception info, the hints and lockers only comment and set the password
        // objective. No password panel or hint text appears.
        hra.Hraj("click SkrinkyVsechny");
        Assert.StartsWith("Je tu hodně zamčených", hra.Bublina());
        hra.Hraj("click Hint1");
        Assert.Equal("Komplex 0001. Hmm ... ", hra.Bublina());
        hra.Hraj("click SpatnaSkrinka", "click SpravnaSkrinka");
        Assert.StartsWith("Musím zadat čtyřčíselnný kód, to je tisíce variací. Kruci.", hra.Bublina());
        Assert.Equal("PROHLEDEJ OKOLÍ A ZKUS NAJÍT HESLO PRO SKŘÍŇKY", hra.Objektiv());
        Assert.False(hra.Vidim("SkrinkyHesla") || hra.Vidim("H1slo"));

        // With InfoZRecepce, the locker view switches to SkrinkyUzVim, and each hint reveals its
        // text and button.
        hra.Hraj("set InfoZRecepce true", "click SkrinkyVsechny");
        Assert.True(hra.Vidim("SkrinkyUzVim"));
        Assert.False(hra.Vidim("NejakySkrinky"));
        hra.Hraj("click Hint1", "click Hint2", "click Hint3");
        Assert.True(hra.Vidim("H1slo") && hra.Vidim("H1sloButton") && hra.Vidim("H2slo") && hra.Vidim("H2sloButton") && hra.Vidim("H3slo") && hra.Vidim("H3sloButton"));

        // The wrong locker opens the password panel with sound_Locker but leaves SkrinkaJeSpravna
        // false. Only the right locker sets it.
        Assert.Contains("♪ sound_Locker", hra.Hraj("click SpatnaSkrinka"));
        Assert.True(hra.Vidim("SkrinkyHesla") && hra.Vidim("HeslaExtra") && hra.Vidim("UiKlikani"));
        Assert.False(Fanny.SkrinkaJeSpravna);
        hra.Hraj("set UiKlikani off", "set SkrinkyHesla off", "click SpravnaSkrinka");
        Assert.True(hra.Vidim("SkrinkyHesla") && Fanny.SkrinkaJeSpravna);

        // Once the card is taken and 8 s have cleared any remark, the lockers, hints and locker
        // group no longer react.
        hra.Hraj("set UiKlikani off", "set SkrinkyHesla off", "set MámKartuZeSkrinky true", "wait 8",
            "click SpatnaSkrinka", "click Hint1", "click SkrinkyVsechny");
        Assert.False(hra.Vidim("SkrinkyHesla"));
        Assert.Null(hra.Bublina());
    }

    [Fact]
    public void IntroThenObjectiveGatePcAndMenu()
    {
        // The intro remark comes by 1.5 s, and the objective banner between 1.5 and 3.1 s.
        hra.Hraj("wait 1.5");
        Assert.StartsWith(" Dobře, takže tohle by mělo lobby.", hra.Bublina());
        Assert.False(hra.Vidim("ObjektivLevelu"));
        hra.Hraj("wait 1.6");
        Assert.True(hra.Vidim("ObjektivLevelu"));
        Assert.Equal("PROZKOUMEJ LOBBY A NAJDI CESTU DÁL", hra.Objektiv());

        // The gate PC opens its panel with sound_onoffPc and gives no remark.
        Assert.Contains("♪ sound_onoffPc", hra.Hraj("click PocitacBrana"));
        Assert.True(hra.Vidim("TechPocitacLobby") && hra.Vidim("UiKlikani"));
        Assert.Null(hra.Bublina());

        // The menu hides the inventory and the banner, and the banner can be called back
        // afterwards.
        hra.Hraj("set UiKlikani off", "set MenuOpen on", "click MenuOpen");
        Assert.True(hra.Vidim("Menicko"));
        Assert.False(hra.Vidim("inventarik") || hra.Vidim("ObjektivLevelu"));
        hra.Hraj("set UiKlikani off", "set ObjektivInfo on", "click ObjektivInfo");
        Assert.True(hra.Vidim("ObjektivLevelu"));
    }
}
