/*
 * Drives level 2 through hra: the dark start, fuses and the main switch, doors and stairs, the
 * cat's dialogue stages, the back-room PC, the key and the notes. Set commands force flags such as
 * ElektřinaOn, KocourProzkouman or cisloDialoguKocour to reach later states directly. Each step
 * then reads visibility, room, camera tuple, remark text or the returned strings. Waits of 7.5 s
 * let the intro remark and the phone-light sequence finish before unrelated clicks are timed.
 */
using System.Linq;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class Level2Tests
{
    /// <summary>
    /// These are the rooms hra.Mistnost chooses among.
    /// </summary>
    static readonly string[] Mistnosti = { "ZCHODBA", "ZSKLAD", "ZZAZEMI", "Z1SCHODY", "Z2SCHODY", "Z3SCHODY", "ZKUMBAL" };
    readonly Hra hra = new Hra(2);

    /// <summary>
    /// The script is looked up on each access, so flags are read live.
    /// </summary>
    Fanny2Pack Fanny => hra.Skript<Fanny2Pack>();
    /// <summary>
    /// Reads a lever's vertical scale: 1 is its starting pose and -1 means it has been flipped.
    /// </summary>
    float Packa(string jmeno) => hra.Objekt(jmeno).transform.localScale.y;

    [Fact]
    public void DarkStartRemarkThenThePhoneLight()
    {
        // The remark arrives between 1.3 and 1.5 s. The phone light follows with sound_Baterka
        // within the next 2 s.
        hra.Hraj("wait 1.3");
        Assert.Null(hra.Bublina());
        hra.Hraj("wait 0.2");
        Assert.StartsWith("Tma ... Super.", hra.Bublina());
        Assert.False(hra.Vidim("BaterkaMobil"));
        Assert.Contains("♪ sound_Baterka", hra.Hraj("wait 2"));
        Assert.True(hra.Vidim("BaterkaMobil"));
    }

    [Fact]
    public void FusesInOrderThenTheMainSwitchTurnsThePowerOn()
    {
        // Reading CH_Instrukce reveals the switch. The UiKlikani overlay it opens has to be closed
        // before fuses 1 and 2 can be clicked in order.
        hra.Hraj("click CH_Instrukce", "set UiKlikani off", "click S_Pojistky1", "click S_Pojistky2");
        Assert.Equal((-1f, -1f), (Packa("P1jistky"), Packa("P2jistky")));

        var zvuky = hra.Hraj("click CH_HlSpinac", "wait 1.1");
        // With power on, the global light is at 1.2, the flashlight is off, and the room lights
        // and objective banner are on.
        Assert.Equal(1.2f, hra.Objekt("GlobalSvetlo").GetComponent<Light2D>().intensity);
        Assert.False(hra.Vidim("FlashLight"));
        Assert.True(hra.Vidim("svetlaChodba") && hra.Vidim("svetlaSklad") && hra.Vidim("ObjektivLevelu"));
        Assert.Equal("NAJDI CESTU ZE SKLADU", hra.Objektiv());
        Assert.Contains("♪ sound_ElektrinaZapnuta", zvuky);
    }

    [Fact]
    public void FusesWaitForTheSwitchAndTheirOrderAndFlipOnce()
    {
        // Before the switch is found, a fuse click does nothing, not even a remark.
        hra.Hraj("click S_Pojistky1");
        Assert.Null(hra.Bublina());
        // Clicking the switch itself reveals it, but power stays off while the fuses are still up.
        hra.Hraj("click CH_HlSpinac");
        Assert.StartsWith("Spínač proudu.", hra.Bublina());
        Assert.False(Fanny.ElektřinaOn);

        // Fuse 2 before fuse 1 is refused, and its lever stays at 1.
        hra.Hraj("click S_Pojistky2");
        Assert.StartsWith("Jde to zmáčknout, ale páčka se hned vrátí nahoru.", hra.Bublina());
        Assert.Equal(1f, Packa("P2jistky"));

        // Repeated clicks never flip a lever back, so the sequence 1, 1, 2, 2 ends with both
        // levers at -1.
        hra.Hraj("click S_Pojistky1", "click S_Pojistky1", "click S_Pojistky2", "click S_Pojistky2");
        Assert.Equal((-1f, -1f), (Packa("P1jistky"), Packa("P2jistky")));
    }

    [Fact]
    public void RoomsAndStairsFollowTheDoors()
    {
        hra.Projdi("SZazemi");
        // Without power the back-room door stays closed and the room does not change.
        Assert.Equal("Bez proudu to nemusím ani zkoušet. Zavřený. ", hra.Bublina());
        Assert.Equal("ZCHODBA", hra.Mistnost(Mistnosti));

        // Forcing ElektřinaOn skips the fuse sequence.
        hra.Hraj("set ElektřinaOn true");
        hra.Projdi("CHSklad");
        Assert.Equal(("ZSKLAD", (8f, 0.7f, "pcSklad")), (hra.Mistnost(Mistnosti), hra.Kamera()));
        hra.Projdi("SChodba");
        Assert.Equal(("ZCHODBA", (6f, 0.6f, "pcChodba")), (hra.Mistnost(Mistnosti), hra.Kamera()));
        hra.Projdi("CHSklad");
        Assert.Contains("♪ sound_DvereOpen", hra.Projdi("SZazemi"));
        Assert.Equal(("ZZAZEMI", (6f, 0.6f, "pcZazemi")), (hra.Mistnost(Mistnosti), hra.Kamera()));
        // Entering the back room shows cipin and sets the area objective. Leaving to the storeroom
        // or the stairs hides cipin again.
        Assert.True(hra.Vidim("cipin"));
        Assert.Equal("PROZKOUMEJ ZÁZEMÍ A SCHODIŠTĚ", hra.Objektiv());
        hra.Projdi("ZSklad");
        Assert.Equal(("ZSKLAD", (8f, 0.7f, "pcSklad")), (hra.Mistnost(Mistnosti), hra.Kamera()));
        Assert.False(hra.Vidim("cipin"));

        hra.Projdi("SZazemi");
        // The stairs stay closed, with a remark, until KocourProzkouman is set.
        hra.Projdi("ZSchody1");
        Assert.StartsWith("Než budu pokračovat", hra.Bublina());
        Assert.Equal("ZZAZEMI", hra.Mistnost(Mistnosti));
        hra.Hraj("set KocourProzkouman true");
        hra.Projdi("ZSchody1");
        Assert.Equal(("Z1SCHODY", (6.5f, 0.7f, "pcSchody1")), (hra.Mistnost(Mistnosti), hra.Kamera()));
        Assert.False(hra.Vidim("cipin"));

        // Stair doors play sound_Schody, and floors 1 to 3 chain in both directions.
        Assert.Contains("♪ sound_Schody", hra.Projdi("S1Schody2"));
        Assert.Equal(("Z2SCHODY", "pcSchody2"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        hra.Projdi("S2Schody3");
        Assert.Equal(("Z3SCHODY", "pcSchody3"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        hra.Projdi("S3Schody2");
        Assert.Equal(("Z2SCHODY", "pcSchody2"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        hra.Projdi("S2Schody1");
        Assert.Equal(("Z1SCHODY", "pcSchody1"), (hra.Mistnost(Mistnosti), hra.Kamera().Item3));
        hra.Projdi("S1Zazemi");
        Assert.Equal(("ZZAZEMI", (6f, 0.6f, "pcZazemi")), (hra.Mistnost(Mistnosti), hra.Kamera()));
        Assert.True(hra.Vidim("cipin"));
    }

    [Fact]
    public void ClosetAndLobbyDoorsSendBackToTheCatOnceThenOpen()
    {
        // The 7.5 s wait clears the intro. The two flags put the player past the cat and the note.
        hra.Hraj("wait 7.5", "set KocourProzkouman true", "set VzkazPrecteny true");
        hra.Projdi("S2Kumbal");
        Assert.Equal("Úklidová místnost. Zavřeno.", hra.Bublina());
        hra.Projdi("S3Lobby");
        Assert.StartsWith("Zaměstanencký východ do Lobby.", hra.Bublina());
        // Count with the Equals method group counts exact matches. Two bubbles within 6.1 s means
        // a second remark follows the first.
        Assert.Equal(2, hra.Hraj("click S3Lobby", "wait 6.1").Count("♪ sound_dialogBubble".Equals));
        Assert.StartsWith("Dobře, takže teď vím", hra.Bublina());
        Assert.Equal("VRAŤ SE ZA KOCOUREM", hra.Objektiv());
        // Being sent back to the cat sets duveraKocoura.
        Assert.True(Fanny.duveraKocoura);
        // After 10.1 s both doors are tried again, and at 6.1 s no remark is up, unlike the first
        // round.
        hra.Hraj("wait 10.1", "click S2Kumbal", "click S3Lobby", "wait 6.1");
        Assert.Null(hra.Bublina());

        // KumbalOdemcen opens the closet, which shows cipin with it. Leaving by KSchody2 hides
        // both.
        hra.Hraj("set KumbalOdemcen true");
        hra.Projdi("S2Kumbal");
        Assert.Equal((6f, 0.6f, "pcKumbal"), hra.Kamera());
        Assert.True(hra.Vidim("ZKUMBAL") && hra.Vidim("cipin"));
        hra.Projdi("KSchody2");
        Assert.Equal((6.5f, 0.7f, "pcSchody2"), hra.Kamera());
        Assert.True(hra.Vidim("Z2SCHODY"));
        Assert.False(hra.Vidim("ZKUMBAL") || hra.Vidim("cipin"));

        // With MamKliceLobby, the lobby door hides the inventory, plays the unlock sound and loads
        // level 3.
        hra.Hraj("set MamKliceLobby true");
        var zmeny = hra.Projdi("S3Lobby");
        Assert.Contains("InventarUI hidden", zmeny);
        Assert.Contains("♪ sound_Unlock", zmeny);
        Assert.Contains("scene 3Lobby", zmeny);
        Assert.NotNull(hra.Skript<Fanny3Pack>());
    }

    [Fact]
    public void CatTalksByStageAndIsFedWithTheCan()
    {
        // Stage 0 gives a short line, the UiKlikani overlay and a disabled Button on the bubble.
        hra.Hraj("click Z_KittyKat");
        Assert.Equal(" ??! ", hra.Bublina());
        Assert.True(hra.Vidim("UiKlikani"));
        Assert.False(hra.Objekt("dialogOkenko").GetComponent<Button>().enabled);

        // Stage 1: the cat's line changes, and the supply box only comments without giving a can.
        hra.Hraj("set UiKlikani off", "set cisloDialoguKocour 1", "click Z_KittyKat");
        Assert.StartsWith("Dobře kočičáku", hra.Bublina());
        hra.Hraj("click S1Konzerva");
        Assert.StartsWith("Krabice se zásobami.", hra.Bublina());
        Assert.False(hra.Vidim("plechovkaItem"));
        // With duveraKocoura set, the cat's line changes again and opens the overlay.
        hra.Hraj("set duveraKocoura true", "click Z_KittyKat");
        Assert.Equal("Takže, chlupáči .. ", hra.Bublina());
        Assert.True(hra.Vidim("UiKlikani"));

        // Stage 2: the box gives the can with sound_Plechovka, and giving it to the cat uses up
        // the item.
        hra.Hraj("set UiKlikani off", "set cisloDialoguKocour 2", "click Z_KittyKat");
        Assert.StartsWith("Musím mu najít něco k jídlu.", hra.Bublina());
        Assert.Contains("♪ sound_Plechovka", hra.Hraj("click S1Konzerva"));
        Assert.True(hra.Vidim("plechovkaItem"));
        hra.Hraj("click Z_KittyKat");
        Assert.Equal("Tak jo, kocoure.", hra.Bublina());
        Assert.False(hra.Vidim("plechovkaItem"));
        Assert.True(hra.Vidim("UiKlikani"));
    }

    [Fact]
    public void BackRoomPcPlaysItsVideoOnceAndShowsTheAiText()
    {
        // The PC shows the AI text at once while the video plays. The video is hidden by 2.6 s.
        hra.Hraj("click Z_Pocitac");
        var video = hra.Objekt("videoKonzole").GetComponent<VideoPlayer>();
        Assert.True(hra.Vidim("PCcko") && hra.Vidim("textOdAicka") && hra.Vidim("videoKonzole"));
        Assert.Equal(1, video.timesPlayed);
        hra.Hraj("wait 2.6");
        Assert.False(hra.Vidim("videoKonzole"));

        // Reopening shows the text without restarting the video.
        hra.Hraj("set textOdAicka off", "set UiKlikani off", "click Z_Pocitac");
        Assert.True(hra.Vidim("textOdAicka"));
        Assert.Equal(1, video.timesPlayed);
    }

    [Fact]
    public void KeyIsTakenAndGone()
    {
        // The key object is removed, the item and MamKliceLobby are set, and the lobby objective
        // shows.
        var zmeny = hra.Hraj("wait 7.5", "click K_Klic", "wait 1.1");
        Assert.Contains("K_Klic gone", zmeny);
        Assert.Contains("♪ sound_Klic", zmeny);
        Assert.True(hra.Vidim("klicekItem") && Fanny.MamKliceLobby);
        Assert.Equal("PROJDI DO LOBBY", hra.Objektiv());

        // After 6 s the pickup remark is gone, and clicking where the key was gives no new one.
        hra.Hraj("wait 6", "click K_Klic");
        Assert.Null(hra.Bublina());
    }

    [Fact]
    public void NotesOpenTheirPanelsMenuHidesTheInventory()
    {
        // While the note panel is open, it hides the inventory and the menu button.
        Assert.Contains("♪ sound_VzkazPapir", hra.Hraj("click CH_TajemnyVzkaz"));
        Assert.True(hra.Vidim("VytahVzk") && hra.Vidim("UiKlikani"));
        Assert.False(hra.Vidim("InventarUI") || hra.Vidim("MenuOpen"));

        hra.Hraj("set UiKlikani off", "click CH_Instrukce");
        Assert.True(hra.Vidim("ElektVzk") && Fanny.SpinacObjeven);

        // The banner can be opened on request. The menu then hides both it and the inventory.
        hra.Hraj("set UiKlikani off", "set ObjektivInfo on", "click ObjektivInfo");
        Assert.True(hra.Vidim("ObjektivLevelu"));
        hra.Hraj("set MenuOpen on", "set InventarUI on", "click MenuOpen");
        Assert.True(hra.Vidim("Menicko") && hra.Vidim("UiKlikani"));
        Assert.False(hra.Vidim("InventarUI") || hra.Vidim("ObjektivLevelu"));
    }
}
