/*
 * Runs the same checks across levels. Remarks appear with sound_dialogBubble and close by 6.1 s.
 * Doors clicked from afar ask the player to come closer. World clicks are ignored while UiKlikani
 * is up or the cat has control. After the menu, a remark keeps its own timer. Each case builds a
 * fresh hra for its level.
 */
using Xunit;

/// <summary>The rules that every level's scripts share.</summary>
public class SharedRulesTests
{
    [Theory]
    [InlineData(1, "CHZamceneDvere", "Zamčené nebo zabarikádované")]
    [InlineData(1, "CH_plakaty", "Vybledlé reklamy")]
    [InlineData(1, "CH_krabice", "Bytelné krabice")]
    [InlineData(1, "PokojHadryLook", "Oblečení.")]
    [InlineData(1, "PokojKablyLook", "Něco tu bylo.")]
    [InlineData(1, "PokojKuchynLook", "Různá technika")]
    [InlineData(1, "PokojOknoLook", "Je odsud docela pěkný výhled")]
    [InlineData(2, "BoxySklad", "Spoustu bytelných boxů")]
    [InlineData(2, "KontSklad", "Docela by mě zajímalo")]
    [InlineData(2, "VrataSklad", "Tyhle vrata nahoru")]
    [InlineData(2, "KonviceZazemi", "Konvice s plísní")]
    [InlineData(2, "CigaZazemi", "Panečku.")]
    [InlineData(2, "SchodyPatra", "Patro 0. Lobby")]
    [InlineData(2, "Zamceno", "Zamčeno.")]
    [InlineData(2, "Z_Ventilace", "Ventilační šachta.")]
    [InlineData(2, "KocourBorec", "Jasně, kocour proběhl ventilací")]
    [InlineData(2, "PatCat", "Ty si ale pašák.")]
    [InlineData(3, "KrabiceLobby", "Více krabic od QuadraTechu.")]
    [InlineData(3, "RecepceLobby", "Mhm, za tím oknem")]
    [InlineData(3, "MorfeusLobby", "Morfeus?")]
    [InlineData(3, "StromLobby", "Živý- Teda")]
    [InlineData(3, "StropDole", "Uf, tady se to pěkně drolí.")]
    [InlineData(3, "KocourLobbycko", "Znovu si mě nezklamal")]
    [InlineData(3, "TechTech", "Docela zastaralá technika.")]
    [InlineData(5, "Morfeus", "Projekt Morfeus")]
    [InlineData(5, "Mozky", "To jsou ... mozky?")]
    [InlineData(5, "Telo", "Vevnitř něco plave")]
    [InlineData(5, "Obrazovky", "Tohle všechno muselo mít kdysi velkou hodnotu.")]
    [InlineData(5, "Servery", "Tohle vypadá na servery.")]
    [InlineData(5, "◈ Cip_Postava", "Docela doufám")]
    public void RemarksShowThenHide(int level, string vec, string text)
    {
        var hra = new Hra(level);
        // The 7.5 s wait clears every level's intro remarks and timers before the click.
        hra.Hraj("wait 7.5");
        Assert.Contains("♪ sound_dialogBubble", hra.Hraj("click " + vec));
        Assert.StartsWith(text, hra.Bublina());
        hra.Hraj("wait 6.1");
        Assert.Null(hra.Bublina());
    }

    [Theory]
    [InlineData(1, "IDpokoj")]
    [InlineData(2, "CHSklad")]
    [InlineData(3, "LChodba")]
    [InlineData(4, "CHOffice")]
    [InlineData(5, "KLab")]
    public void DoorFromAfarAsksToComeCloser(int level, string dvere)
    {
        var hra = new Hra(level);
        // The door command then leave means the player reached the door and stepped away before
        // clicking it.
        hra.Hraj("door " + dvere, "leave", "click " + dvere);
        Assert.Equal("Musím blíž ke dveřím abych je otevřela.", hra.Bublina());
    }

    [Theory]
    [InlineData("set UiKlikani on", 1, "CH_plakaty", "IDpokoj", "Ichodba")]
    [InlineData("set UiKlikani on", 2, "BoxySklad", "CHSklad", "ZCHODBA")]
    [InlineData("set UiKlikani on", 3, "KrabiceLobby", "LChodba", "LLOBBY")]
    [InlineData("set UiKlikani on", 4, "CHOffice", "CHZachod", "KCHODBA")]
    [InlineData("set UiKlikani on", 5, "Morfeus", "LKomora", "LKOMORA")]
    [InlineData("set ZoeyAktivni false", 2, "BoxySklad", "CHSklad", "ZCHODBA")]
    [InlineData("set ZoeyAktivni false", 3, "KrabiceLobby", "LChodba", "LLOBBY")]
    [InlineData("set ZoeyAktivni false", 4, "CHOffice", "CHZachod", "KCHODBA")]
    public void NoWorldClickCountsWhileAPanelIsOpenOrTheCatHasControl(string prikaz, int level, string vec, string dvere, string mistnost)
    {
        // Rows pair UiKlikani on (levels 1 to 5) with the cat in control (levels 2 to 4). In both
        // cases neither the object nor the door reacts, and the room stays the same.
        var hra = new Hra(level);
        hra.Hraj(prikaz, "click " + vec, "door " + dvere, "click " + dvere);
        Assert.Null(hra.Bublina());
        Assert.True(hra.Vidim(mistnost));
    }

    [Theory]
    [InlineData(1, "CH_krabice", "CH_plakaty", "3.9")]
    [InlineData(2, "BoxySklad", "KontSklad", "4.9")]
    [InlineData(3, "StromLobby", "TechTech", "4.9")]
    [InlineData(5, "Morfeus", "Mozky", "4.9")]
    public void AfterAPanelTheOlderRemarksTimerLeavesTheNextRemark(int level, string prvni, string druha, string skoroJejiCas)
    {
        var hra = new Hra(level);
        // Timeline: first remark at 7.5 s, menu at 8.5 s, second remark at 9.5 s. At 9.5 + 3.9 =
        // 13.4 s (14.4 s for the other levels) the second remark still shows, and it is gone 0.2 s
        // later. So the first remark's timer, due around 11.5 to 12.5 s, did not close it.
        hra.Hraj("wait 7.5", "click " + prvni, "wait 1", "click MenuOpen", "set UiKlikani off", "wait 1", "click " + druha, "wait " + skoroJejiCas);
        Assert.NotNull(hra.Bublina());
        hra.Hraj("wait 0.2");
        Assert.Null(hra.Bublina());
    }
}
