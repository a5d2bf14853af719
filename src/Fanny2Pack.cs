/*
 * Handles each left-click the player makes while Zoey is the active character and no full-screen
 * view is open. The click is turned into a world point, a zero-length 2D raycast finds the
 * collider under it, and that collider's name picks a branch. Most branches write a line into the
 * shared speech bubble and schedule its hiding; others open UI views, set puzzle flags or show
 * inventory icons. Public booleans carry progress between clicks, so the fuses, the main switch,
 * the cat, the can and the key only react in the order their flags allow. Objectives appear
 * through UkazObjektiv and hide themselves after eight seconds.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class Fanny2Pack : MonoBehaviour
{

    /// <summary>
    /// Shared speech bubble. Every branch that shows a line activates it, and SchovejText is the
    /// only method in this class that hides it.
    /// </summary>
    public GameObject dialogOkenko;

    /// <summary>
    /// Each branch overwrites this text, so only the latest line is visible and an earlier line is
    /// lost if a new click arrives before its timer ends.
    /// </summary>
    public Text dialogVevnitr;

    public Text jmenoVevnitr;

    //Invoke

    public bool JeInvoke;


    //OBJEKTIVY

    public GameObject ObjektivLevelu;
    /// <summary>
    /// Branches set this text right after scheduling Invoke("UkazObjektiv", 1f), so the panel
    /// appears one second later already holding the new objective.
    /// </summary>
    public Text TextObjektivu;

    /// <summary>
    /// The objektivUzByl flags that are checked in this class each guard one objective, so its
    /// text, panel and sound are issued only the first time their trigger fires.
    /// </summary>
    public bool objektivUzBylPojistky;
    public bool objektivUzBylDoSkladu;
    public bool objektivUzBylKocourAKumbal;
    public bool objektivUzBylLobbovat;
    public bool objektivUzBylKonfKocour;


    //Skiny
    public GameObject Batuzek;
    /// <summary>
    /// Update reads ZoeyAktivni from this object's CharacterSwitch every frame. While another
    /// character is active, all clicks handled here are ignored.
    /// </summary>
    public GameObject SwitchChars;
    /// <summary>
    /// Used only by ZmenaPostavy, which calls SwitchCharacter on it.
    /// </summary>
    public CharacterSwitch GoSwichin;
    
    //ChatovaciPostavicky

    public GameObject Uicko;
    public GameObject zoey;
    public GameObject chip;

    //DialogBools
    public bool KocourProzkouman;
    public bool KumbalProzkouman;
    public bool LobbyProzkouman;
    public bool VzkazPrecteny;

    //Zapinani ui veci z interakci
    public GameObject UiKlikani;

    /// <summary>
    /// These HUD controls are turned off together when a full-screen view opens, so they can't be
    /// clicked while it covers the screen.
    /// </summary>
    public GameObject MenuTlac;
    public GameObject ObjektivTlac;
    public GameObject Menicko;
    public GameObject InventarUI;

    /// <summary>
    /// Views opened by the CH_TajemnyVzkaz, CH_Instrukce and Z_Pocitac clicks respectively.
    /// </summary>
    public GameObject VytahVzk;
    public GameObject ElektVzk;
    public GameObject PCcko;

    /// <summary>
    /// Fuse lever sprites. Each is mirrored vertically once, by negating its local Y scale, when
    /// its fuse is first switched on.
    /// </summary>
    public GameObject P1jistky;
    public GameObject P2jistky;

    /// <summary>
    /// Activated by JesteZeBaterka, about 3.4 seconds after the scene starts.
    /// </summary>
    public GameObject BaterkaMobil;

    /// <summary>
    /// Set by clicking CH_Instrukce or CH_HlSpinac. Until it is set, both fuse boxes ignore clicks.
    /// </summary>
    public bool SpinacObjeven;

    //ELEKTRIKA MENU


    public bool Pojistky1On;
    /// <summary>
    /// The chain is strict: Pojistky1On must be set before S_Pojistky2 can set Pojistky2On, and
    /// only Pojistky2On lets the main switch set ElektřinaOn.
    /// </summary>
    public bool Pojistky2On;
    public bool ElektřinaOn;

    /// <summary>
    /// Scene-wide 2D light. Its intensity is raised to 1.2 when the power comes on.
    /// </summary>
    [SerializeField] private UnityEngine.Rendering.Universal.Light2D GlobalSvetlo;

    /// <summary>
    /// Turned off when the power comes on, at the same moment the corridor and storage light groups
    /// are turned on.
    /// </summary>
    [SerializeField] private GameObject FlashLight;

    [SerializeField] private GameObject svetlaChodba;
    [SerializeField] private GameObject svetlaSklad;

    /// <summary>
    /// Inventory icons. The can icon is shown when the can is picked up and hidden when it is given
    /// to the cat; the key icon is shown when the key is picked up.
    /// </summary>
    [SerializeField] private GameObject plechovkaItem;
    [SerializeField] private GameObject klicekItem;

    //Videicko
    public VideoPlayer videoKonzole;
    /// <summary>
    /// Makes the console video play, and VenZPc be scheduled, only on the first PC click.
    /// </summary>
    public bool videoPrehrano;

    // +++KOČÍ VĚĆ BUBBLES+++

    public bool duveraKocoura;

    public GameObject PCZazemi;

    /// <summary>
    /// Stage of the cat conversation. The Z_KittyKat and S1Konzerva branches read it as 0, 1 or 2;
    /// this class only reads it and never assigns it.
    /// </summary>
    public int cisloDialoguKocour;

    /// <summary>
    /// Set whenever a click starts one of the cat conversations that disable the bubble's Button.
    /// </summary>
    public bool dialogKocicak;

    /// <summary>
    /// Set by ZpetZaCipem together with duveraKocoura.
    /// </summary>
    public bool dialogDvereZazemiByl;

    public bool videlaJsemKonzervu; //NA DRUHEJ IDLE SCENCE KOČKY SEM PŘIDALA HITBOXU KONZERVY, ABY SE MOHLA ZAPŘÍST NA KITTYKAT

    public bool mamKonzervuProCipa; //BOOL, KTEREJ SE POUŽIJE, KDYŽ SI JEN POLIŠÍ KONZERVY

    public GameObject kittyKatHitboxZazemi;

    public bool KumbalOdemcen;

    //Klice

    public bool MamKliceLobby;


    /// <summary>
    /// These flags guard the one-time lever flip and click sound. A repeated click on a box that is
    /// already on only repeats the message, so the sprite is not flipped back.
    /// </summary>
    public bool Pojistky1OnJednou;
    public bool Pojistky2OnJednou;


    /// <summary>
    /// The opening line is delayed 1.4 s after load. TmaJakPrdel then turns on the phone flashlight
    /// 2 s later, at about 3.4 s.
    /// </summary>
    void Start()
    {
        Invoke("TmaJakPrdel", 1.4f);
    }

    void Update()
    {
        // Clicks count only while Zoey is active and UiKlikani is inactive. Branches that open a
        // full-screen view or start a cat conversation activate UiKlikani, which stops this whole
        // block until it is turned off again.
        if (SwitchChars.GetComponent<CharacterSwitch>().ZoeyAktivni && !UiKlikani.activeSelf)
        {
            //Klikání na UIčka. Tady je peklo. :(
            if(Input.GetMouseButtonDown(0))
            {
                // For the 2D raycast only x and y of the converted point are used. A ray with zero
                // direction returns a collider lying under that point, and only one hit comes back
                // if several colliders overlap there.
                Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                RaycastHit2D hit = Physics2D.Raycast(new Vector2(mouseWorldPos.x, mouseWorldPos.y), Vector2.zero);


                // Clicks on empty space do nothing. Every branch below compares the same collider
                // name, so at most one of them runs per click.
                if (hit.collider != null)
                {
                    Debug.Log(hit.collider.gameObject.name);

                    //Spouštění menu hry

                    if (hit.collider.name.Equals("MenuOpen"))
                    {
                        // Opening the menu hides the other HUD controls and closes any bubble and
                        // objective panel, so nothing is drawn over it.
                        UiKlikani.SetActive(true);
                        MenuTlac.SetActive(false);
                        Menicko.SetActive(true);
                        ObjektivTlac.SetActive(false);
                        InventarUI.SetActive(false);
                        SchovejObjektiv();
                        SchovejText();
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_menu);

                    }

                    // Reopens the current objective panel, which restarts its eight-second hide
                    // timer.
                    if (hit.collider.name.Equals("ObjektivInfo"))
                    {
                        UkazObjektiv();
                    }


                    //CH_Klikani 1 začátek levelu

                    //Vzkazy

                    if (hit.collider.name.Equals("CH_TajemnyVzkaz"))
                    {
                        // Opens the note view the same way as the menu: clicks are blocked, the
                        // HUD is hidden, and the bubble and objective are closed.
                        UiKlikani.SetActive(true);
                        VytahVzk.SetActive(true);
                        MenuTlac.SetActive(false);
                        ObjektivTlac.SetActive(false);
                        InventarUI.SetActive(false);
                        SchovejText();
                        SchovejObjektiv();
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_VzkazPapir);

                    }

                    if (hit.collider.name.Equals("CH_Instrukce"))
                    {
                        UiKlikani.SetActive(true);
                        ElektVzk.SetActive(true);
                        MenuTlac.SetActive(false);
                        ObjektivTlac.SetActive(false);
                        InventarUI.SetActive(false);
                        SchovejText();
                        SchovejObjektiv();
                        // Reading the instructions also unlocks the fuse boxes, without touching
                        // the switch.
                        SpinacObjeven = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_VzkazPapir);

                    }

                    //ELEKTRIKA s klikáním

                    if (hit.collider.name.Equals("CH_HlSpinac"))
                    {
                        // Before the second fuse is on, the switch only shows a message, but the
                        // click still unlocks the fuse boxes.
                        if(!Pojistky2On)
                        {
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Spínač proudu. Při jeho zmáčknutí se nic neděje.";
                            SpinacObjeven = true;
                            A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble,A0bjectsSoundManager.instance.sound_CudlikKlik);
                            // Dropping the previous bubble's pending hide gives this line its full
                            // six seconds. For example, if a bubble was shown at 0 s with 6 s and
                            // this one at 4 s, without the cancel this one would vanish at 6 s
                            // instead of 10 s.
                            ZavriInvoke();
                            Invoke("SchovejText", 6f);
                            JeInvoke = true;
                        }

                        //KLIKAT KDYŽ JSOU POJISTKY ZAPNUTÝ

                        else if (Pojistky2On)
                        {
                            // Nothing resets ElektřinaOn, so later clicks on the switch repeat the
                            // lighting changes and the line, but not the objective or the power-up
                            // sound.
                            ElektřinaOn = true;
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Budiž světlo. A snad i nějaká cesta odsud.";
                            GlobalSvetlo.GetComponent<Light2D>().intensity = 1.2f;
                            FlashLight.gameObject.SetActive(false);
                            svetlaChodba.SetActive(true);
                            svetlaSklad.SetActive(true);
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            ZavriInvoke();
                            Invoke("SchovejText", 6f);
                            JeInvoke = true;
                            // The new objective and the power-up sound happen only on the first
                            // successful switch click. The panel appears one second later.
                            if (!objektivUzBylDoSkladu)
                            {
                                Invoke("UkazObjektiv", 1f);
                                TextObjektivu.text = "NAJDI CESTU ZE SKLADU";
                                objektivUzBylDoSkladu = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_ElektrinaZapnuta);

                            }
                        }
                    }

                    //Pojistky1 a Pojistky2

                    if (hit.collider.name.Equals("S_Pojistky1"))
                    {
                        //Klikání jen když je tahle aktivní
                        if (SpinacObjeven && !ElektřinaOn)
                        {
                            // Reached only after the switch or the instructions were found and
                            // before the power is on. A repeated click repeats the message.
                            Pojistky1On = true;
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Něco cvaklo. Musím najít další spínač.";
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            ZavriInvoke();
                            Invoke("SchovejText", 5f);
                            JeInvoke = true;

                            //JENOM JEDNOU
                            if(!Pojistky1OnJednou)
                            {
                                //OTOČENÍ PÁČKY O Y ŠKÁLU
                                Vector3 Scale = P1jistky.transform.localScale;
                                // Multiplying Y scale by -1 mirrors the lever sprite upside down
                                // to show it thrown.
                                Scale.y *= -1;
                                P1jistky.transform.localScale = Scale;
                                Pojistky1OnJednou = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_PojistkyKlik);
                            }

                        }
                        
                    }

                    // Once the boxes are unlocked there are three outcomes: without the first fuse
                    // the lever springs back, with it the second fuse turns on, and after the
                    // power is on every click here is ignored.
                    if (hit.collider.name.Equals("S_Pojistky2"))
                    {
                        //Klikání jen když je tahle aktivní
                        if (SpinacObjeven)
                        {
                            //POJISTKY2 NEMŮŽOU JEŠTĚ REAGOVAT
                            if (!Pojistky1On && !ElektřinaOn)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Jde to zmáčknout, ale páčka se hned vrátí nahoru.";
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                            }

                            else if(Pojistky1On && !ElektřinaOn)
                            {
                                // This is the only place Pojistky2On is set, so the main switch
                                // can't power up until both fuses are on.
                                Pojistky2On = true;
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Další cvaknutí. Měla bych se vrátit a zkusit znova elektřinu u výtahu.";
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                                ZavriInvoke();
                                Invoke("SchovejText", 6f);
                                JeInvoke = true;
                                if (!Pojistky2OnJednou)
                                {
                                    //OTOČENÍ PÁČKY O Y ŠKÁLU
                                    Vector3 Scale = P2jistky.transform.localScale;
                                    // Same one-time vertical flip as the first lever.
                                    Scale.y *= -1;
                                    P2jistky.transform.localScale = Scale;
                                    Pojistky2OnJednou = true;
                                    A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_PojistkyKlik);
                                }
                            }

                        }

                    }

                    //Zazemi KOCOURRRR

                    if (hit.collider.name.Equals("Z_KittyKat"))
                    {
                        // Stage 0, the first meeting. The bubble's Button is disabled and
                        // UiKlikani blocks clicks, so the bubble can't be dismissed by clicking
                        // it. No hide is scheduled, and dialogKocicak marks the conversation as
                        // running.
                        if (cisloDialoguKocour == 0)
                        {
                            ZavriInvoke();
                            dialogKocicak = true;
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = " ??! ";
                            UiKlikani.SetActive(true);
                            MenuTlac.SetActive(false);
                            ObjektivTlac.SetActive(false);
                            dialogOkenko.GetComponent<Button>().enabled = false;
                            A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble, A0bjectsSoundManager.instance.sound_KocourMeow);

                        }

                        else if (cisloDialoguKocour == 1)
                        {
                            // Stage 1 depends on duveraKocoura, which ZpetZaCipem sets. Without it
                            // only a short line is shown for six seconds; with it a new blocking
                            // conversation starts in the same way as stage 0.
                            if(!duveraKocoura)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Dobře kočičáku, alespoň vím, že tu nejsem úplně sama.";
                                ZavriInvoke();
                                Invoke("SchovejText", 6f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }

                            if(duveraKocoura)
                            {
                                ZavriInvoke();
                                dialogKocicak = true;
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Takže, chlupáči .. ";
                                MenuTlac.SetActive(false);
                                ObjektivTlac.SetActive(false);
                                UiKlikani.SetActive(true);
                                dialogOkenko.GetComponent<Button>().enabled = false;
                                A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble, A0bjectsSoundManager.instance.sound_KocourMeow);
                            }
                        }

                        else if (cisloDialoguKocour == 2)
                        {
                            // Stage 2 waits for the can. Without it a hint is shown; with it the
                            // can icon is removed from the inventory and the feeding conversation
                            // starts.
                            if(!mamKonzervuProCipa)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Musím mu najít něco k jídlu. Určitě tu něco bude.";
                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }

                            if(mamKonzervuProCipa)
                            {
                                ZavriInvoke();
                                dialogKocicak = true;
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Tak jo, kocoure.";
                                MenuTlac.SetActive(false);
                                ObjektivTlac.SetActive(false);
                                plechovkaItem.SetActive(false);
                                UiKlikani.SetActive(true);
                                dialogOkenko.GetComponent<Button>().enabled = false;
                                A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble, A0bjectsSoundManager.instance.sound_KocourMeow);
                            }

                        }

                    }
                    

                    if (hit.collider.name.Equals("S1Konzerva"))
                    {
                        // Before stage 2 the box is only described and videlaJsemKonzervu is set.
                        // At stage 2 the first click takes the can, and after that further clicks
                        // do nothing, as they also do at any stage above 2.
                        if(cisloDialoguKocour == 0 || cisloDialoguKocour == 1)
                        {
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Krabice se zásobami. Zaprášený konzervy a pozůstatky čehosi jedlého. Fuj.";
                            ZavriInvoke();
                            Invoke("SchovejText", 6f);
                            JeInvoke = true;
                            videlaJsemKonzervu = true;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                        }

                        else if(cisloDialoguKocour == 2 && !mamKonzervuProCipa)
                        {
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Vida, nějaké staré konzervy. Tahle je s masem, mohla bych jí vzít kocourovi.";
                            ZavriInvoke();
                            Invoke("SchovejText", 6f);
                            JeInvoke = true;
                            mamKonzervuProCipa = true;
                            plechovkaItem.SetActive(true);
                            A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble, A0bjectsSoundManager.instance.sound_Plechovka);

                        }
                    }

                    //PC ZAZEMI + TEXT
                    if (hit.collider.name.Equals("Z_Pocitac"))
                    {
                        // Opening the PC view blocks clicks and hides the HUD, bubble and
                        // objective, as the other views do.
                        UiKlikani.SetActive(true);
                        PCcko.SetActive(true);
                        MenuTlac.SetActive(false);
                        ObjektivTlac.SetActive(false);
                        InventarUI.SetActive(false);
                        SchovejText();
                        SchovejObjektiv();
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_onoffPc);
                        // On the first visit only, the video starts and VenZPc is scheduled on the
                        // UI2Zazemi component 2.5 s later.
                        if (!videoPrehrano)
                        {
                            UiKlikani.GetComponent<UI2Zazemi>().Invoke("VenZPc", 2.5f);
                            videoKonzole.Play();
                            videoPrehrano = true;
                        }
                        
                        // videoPrehrano was just set above, so this block runs on the first visit
                        // as well as on every later one, and textOdAicka is activated each time
                        // the PC is opened.
                        if(videoPrehrano)
                        {
                            UiKlikani.GetComponent<UI2Zazemi>().textOdAicka.SetActive(true);
                        }

                    }

                    //Ventilací Chip vleze pod podlahu

                    if (hit.collider.name.Equals("Z_Ventilace"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Ventilační šachta. Někdo drobný by se do ní určitě vešel.";
                        // Descriptive lines like this one each pick their own hide delay, between
                        // 3 and 6 seconds across this method.
                        ZavriInvoke();
                        Invoke("SchovejText", 6f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    //Sbírání klíče

                    if (hit.collider.name.Equals("K_Klic"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Super, mám klíč.";
                        MamKliceLobby = true;
                        ZavriInvoke();
                        Invoke("SchovejText", 6f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble,A0bjectsSoundManager.instance.sound_Klic);
                        klicekItem.SetActive(true);
                        // Destroying the clicked object removes its collider, so the key can be
                        // picked up only once, while MamKliceLobby stays true.
                        Destroy(hit.collider.gameObject);
                        // The lobby objective is shown only after the first pickup, one second
                        // later.
                        if (!objektivUzBylLobbovat)
                        {
                            Invoke("UkazObjektiv", 1f);
                            TextObjektivu.text = "PROJDI DO LOBBY";
                            objektivUzBylLobbovat = true;
                        }

                    }

                    //Věci a vecičky na skladě

                    if (hit.collider.name.Equals("BoxySklad"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Spoustu bytelných boxů s logem společnosti QuadraTech. Co si pamatuji, ta dělá roboty. Nebo počítače? Možná obojí.";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                    }

                    if (hit.collider.name.Equals("KontSklad"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Docela by mě zajímalo, co je v těhle kontejnerech za poklady. ";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                    }

                    if (hit.collider.name.Equals("VrataSklad"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Tyhle vrata nahoru nejspíš nepůjdou.";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                    }

                    //Zázemí

                    if (hit.collider.name.Equals("KonviceZazemi"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Konvice s plísní uvnitř. Musí tu ležet celou věčnost.";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    if (hit.collider.name.Equals("CigaZazemi"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Panečku. Tohle místo je docela retro.";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    //Patra a Lidé K

                    if (hit.collider.name.Equals("SchodyPatra"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Patro 0. Lobby, ... Patro -1. Uklidovna a zásobárna, ... Patro -2. Zázemí pro zaměstnance a sklad.";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    //Uklidolve zavřeno co tam je

                    if (hit.collider.name.Equals("Zamceno"))
                    {
                        // Every collider named Zamceno gives this same line, whichever object it
                        // belongs to.
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Zamčeno.";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    //Když zkliknu kabely v zázemí
                    if (hit.collider.name.Equals("KocourBorec"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Jasně, kocour proběhl ventilací a rozškrábal tyhle kabely. Uvidíme, jestli ho vůle pomáhat mi nepřejde.";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    //Hláška pro polehčení situace a chcipnutí kočar.

                    if (hit.collider.name.Equals("PatCat"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Ty si ale pašák. Chytrý chlupáč.";
                        ZavriInvoke();
                        Invoke("SchovejText", 3f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble,A0bjectsSoundManager.instance.sound_KocourMeow);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs once from Start. It shows the opening line for six seconds and schedules JesteZeBaterka
    /// two seconds later. ZavriInvoke cancels nothing here unless JeInvoke is already true.
    /// </summary>
    void TmaJakPrdel()
    {
        dialogOkenko.SetActive(true);
        dialogVevnitr.text = "Tma ... Super. Doufám, že je tu nějaká způsob, jak zapnout světlo. Ještě, že mám na telefonu baterku.";
        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
        ZavriInvoke();
        Invoke("SchovejText", 6f);
        JeInvoke = true;
        Invoke("JesteZeBaterka", 2f);
    }
    /// <summary>
    /// Turns on the phone flashlight object and plays its sound. It has no bubble of its own.
    /// </summary>
    void JesteZeBaterka()
    {
        BaterkaMobil.SetActive(true);
        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_Baterka);
    }

    /// <summary>
    /// Shows the longest bubble in this class, at ten seconds. It sets duveraKocoura so that the
    /// next stage-1 cat click starts the conversation, sets dialogDvereZazemiByl, and shows the
    /// return-to-the-cat objective only once.
    /// </summary>
    void ZpetZaCipem()
    {
        dialogOkenko.SetActive(true);
        dialogVevnitr.text = "Dobře, takže teď vím že se potřebuji dostat do uklidové místnosti. A pomoct by mi měl kocour. Možná bych za ním znovu měla dojít.";
        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
        ZavriInvoke();
        Invoke("SchovejText", 10f);
        JeInvoke = true;
        duveraKocoura = true;
        dialogDvereZazemiByl = true;
        if(!objektivUzBylKonfKocour)
        {
            Invoke("UkazObjektiv", 1f);
            TextObjektivu.text = "VRAŤ SE ZA KOCOUREM";
            objektivUzBylKonfKocour = true;
        }
        
    }

    /// <summary>
    /// Delegates to the CharacterSwitch held in GoSwichin.
    /// </summary>
    void ZmenaPostavy()
    {
        GoSwichin.SwitchCharacter();
    }

    //FUNKCE AŤ TY MÁME JE VŠECHNY JEDNODUŠE V JEDNOM SCRIPTU.

    public void UkazObjektiv()
    {
        // Cancelling the pending SchovejObjektiv before rescheduling makes a repeated call restart
        // the timer. For example, calls at 0 s and 5 s keep the panel up until 13 s instead of 8
        // s.
        ObjektivLevelu.SetActive(true);
        CancelInvoke("SchovejObjektiv");
        Invoke("SchovejObjektiv", 8f);
        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_objektiv);
    }

    /// <summary>
    /// Called by the eight-second timer, and directly when the menu or a full-screen view opens.
    /// </summary>
    public void SchovejObjektiv()
    {
        ObjektivLevelu.SetActive(false);
    }

    /// <summary>
    /// Called both by the timers and directly when a view opens. Cancelling here stops a leftover
    /// timer from later hiding a bubble that was opened after this one.
    /// </summary>
    public void SchovejText()
    {
        JeInvoke = false;
        CancelInvoke("SchovejText");
        dialogOkenko.SetActive(false);
        Debug.Log("Okénko schováno.");
    }

    /// <summary>
    /// Cancels the pending SchovejText only when JeInvoke says one was scheduled. Callers then
    /// schedule their own hide and set JeInvoke again; the cat conversations call it without
    /// scheduling a new hide, which leaves the bubble open.
    /// </summary>
    public void ZavriInvoke()
    {
        if(JeInvoke)
        {
            Debug.Log("Invoke zrušen, běží další .. ");
            CancelInvoke("SchovejText");
        }     
    }

    
}
