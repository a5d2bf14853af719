/*
 * Runs the lobby level's point-and-click investigation for Zoey, using the same click path as the
 * door script: a left click, a zero-length raycast, then a match on the collider's name. A match
 * shows a remark in the shared dialog box, updates the objective banner or opens a UI panel.
 * Progress is a chain of public bools: inspecting the laser sets LazerProzkouman, which unlocks
 * the cat step that switches characters. InfoZRecepce makes the lockers set UzVimZeMusimHeslo,
 * which lets the hints reveal codes and set AlesponJedenHint, which in turn lets the lockers open
 * the code panel. Every remark follows the same timer pattern: call ZavriInvoke, schedule
 * SchovejText, then set JeInvoke, so a new remark cancels the previous hide.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class Fanny3Pack : MonoBehaviour
{
  

    /// <summary>
    /// The shared speech box. Dvere3Lobby also writes into it through this component.
    /// </summary>
    public GameObject dialogOkenko;
    public Text dialogVevnitr;
    public Text jmenoVevnitr;
    /// <summary>
    /// True while a timed hide of the dialog box is pending. ZavriInvoke cancels only when it is
    /// set, and SchovejText clears it.
    /// </summary>
    public bool JeInvoke;

    /// <summary>
    /// The objective banner and its text. Callers set the text first and then call UkazObjektiv,
    /// directly or through Invoke, to show it for 8 s.
    /// </summary>
    public GameObject ObjektivLevelu;
    public Text TextObjektivu;

    public GameObject Batuzek;
    public GameObject ZoeyPostava;
    public GameObject SwitchChars;
    /// <summary>
    /// ZmenaPostavy uses this to switch to the other character after the cat is clicked.
    /// </summary>
    public CharacterSwitch GoSwichin;
    public GameObject Uicko;
    public GameObject zoey;
    public GameObject chip;
    public GameObject MenuTlac;
    public GameObject Menicko;
    public GameObject ObjektivTlac;
    /// <summary>
    /// While this is active, click handling stops here and in Dvere3Lobby. Branches that open a
    /// panel activate it.
    /// </summary>
    public GameObject UiKlikani;
    public GameObject PCRecepce;

    /// <summary>
    /// Set the first time the active laser is inspected. It decides whether clicking the cat starts
    /// the character switch.
    /// </summary>
    public bool LazerProzkouman;
    /// <summary>
    /// Starts true, and nothing in this class sets it false. The laser remark runs only while it is
    /// true.
    /// </summary>
    public bool LaserZapnuty = true;

    /// <summary>
    /// One-shot flags: each one makes its objective text and banner appear only the first time it
    /// is triggered.
    /// </summary>
    public bool BylObjektivLaserVypni;
    public bool BylObjektivSKocouremRecepce;
    public bool objektivUzBylVimSkrinky;
    public bool objektivUzBylMamKartuDoTech;
    public bool objektivUzBylNajsiDalsiHesla;
    public bool objektivUzBylLetsGoOffice;

    public GameObject SkrinkyHesla;
    /// <summary>
    /// Set by any of the three hints once the player knows a code is needed. Either locker needs it
    /// before it opens the code panel.
    /// </summary>
    public bool AlesponJedenHint;
    public GameObject SkrinkyUzVim;
    public GameObject NejakySkrinky;
    public GameObject HeslaExtra;

    /// <summary>
    /// Revealed codes and their buttons, one pair per hint.
    /// </summary>
    public GameObject H1slo;
    public GameObject H2slo;
    public GameObject H3slo;
    public GameObject H1sloButton;
    public GameObject H2sloButton;
    public GameObject H3sloButton;

    public GameObject karticanda;
    public GameObject inventarik;
    /// <summary>
    /// The cursor hotspot used when the cursor is reset to defaultCursor after the cat click.
    /// </summary>
    public Vector2 hotSpot = Vector2.zero;
    public GameObject TechPocitacLobby;

    public GameObject branaVlobbicku;
    public GameObject PcTextiky;
    /// <summary>
    /// Marks the first reception-PC visit. The first visit plays the console video and schedules
    /// UI3Lobby.InfoPc, and later visits show PcTextiky at once.
    /// </summary>
    public bool aiUzByla;
    /// <summary>
    /// Gates the locker remarks. It is read here but not assigned in this class.
    /// </summary>
    public bool InfoZRecepce;

    /// <summary>
    /// UzVimZeMusimHeslo comes from clicking the lockers after InfoZRecepce, and SkrinkaJeSpravna
    /// from opening the correct locker. MámKartuZeSkrinky is only read here, and BranaVLobbyOpen
    /// only by Dvere3Lobby, which uses both to open the tech room and the exit.
    /// </summary>
    public bool UzVimZeMusimHeslo;
    public bool SkrinkaJeSpravna;
    public bool MámKartuZeSkrinky;
    public bool BranaVLobbyOpen;

    public VideoPlayer videoKonzole;

    public CursorMode cursorMode = CursorMode.Auto;
    public Texture2D defaultCursor;

    private void Start()
    {
        // The intro remark comes at 1.4 s and the objective banner at 3 s. The text is set now so
        // the banner already holds it when it appears.
        Invoke("UvodDoLobby", 1.4f);
        Invoke("UkazObjektiv", 3f);
        TextObjektivu.text = "PROZKOUMEJ LOBBY A NAJDI CESTU DÁL";
    }

    void Update()
    {
        // Same gating as the doors: only Zoey, only while no panel overlay is up, and only on a
        // left-button press.
        if (SwitchChars.GetComponent<CharacterSwitch>().ZoeyAktivni)
        {
            if (UiKlikani.activeSelf == false)
            {
                // Pokud stisknu levé tlačítko myši, proveď raycast.
                if (Input.GetMouseButtonDown(0))
                {
                    Vector3 mousePos2D = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    RaycastHit2D hit = Physics2D.Raycast(new Vector2(mousePos2D.x, mousePos2D.y),
                                            Vector2.zero);

                    if (hit.collider != null)
                    {
                        Debug.Log(hit.collider.gameObject.name);
                        // Each target is a separate if on the collider name, so one click runs one
                        // handler only if the names are unique. Unknown names do nothing.
                        if (hit.collider.name.Equals("MenuOpen"))
                        {
                            UiKlikani.SetActive(true);
                            MenuTlac.SetActive(false);
                            Menicko.SetActive(true);
                            ObjektivTlac.SetActive(false);
                            inventarik.SetActive(false);
                            // Opening the menu hides the objective and any remark. SchovejText
                            // also clears JeInvoke and drops the remark's pending hide.
                            SchovejObjektiv();
                            SchovejText();
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_menu);
                        }

                        if (hit.collider.name.Equals("ObjektivInfo"))
                        {
                            UkazObjektiv();
                        }

                        // The remark shows only while LaserZapnuty is true. It also records the
                        // inspection that unlocks the cat step.
                        if (hit.collider.name.Equals("Laser"))
                        {
                            if (LaserZapnuty == true)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Nějaká brána, se zabezpečením z laserů, kterou neprojdu. Uškvařila by mě. Asi se zapnula společně s elektřinou. Kruci.";
                                LazerProzkouman = true;

                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                                // The banner follows the remark by 0.5 s, and only the first time.
                                if (BylObjektivLaserVypni == false)
                                {
                                    Invoke("UkazObjektiv", 0.5f);
                                    TextObjektivu.text = "ZJISTI, JAK VYPNOUT LASEROVÉ ZABEZPEČENÍ U RECEPCE";
                                    BylObjektivLaserVypni = true;
                                }

                            }
                        }

                        if (hit.collider.name.Equals("KocourLazerOn"))
                        {
                            // After the laser has been inspected, this shows a remark, switches
                            // characters 0.5 s later and destroys the cat's collider object so the
                            // step can't repeat. It also resets the cursor to defaultCursor and
                            // hides the menu button.
                            if (LazerProzkouman == true)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Jednou už si mi pomohl, říkám si, zda by se stejný scénář nemohl opakovat? Seš malej, takže by ses mohl protáhnout skrz.";
                                Invoke("ZmenaPostavy", 0.5f);
                                Destroy(hit.collider.gameObject);

                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                Cursor.SetCursor(defaultCursor, hotSpot, CursorMode.Auto);
                                MenuTlac.SetActive(false);
                                A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_KocourMeow, A0bjectsSoundManager.instance.sound_dialogBubble);

                                if (BylObjektivSKocouremRecepce == false)
                                {
                                    Invoke("UkazObjektiv", 1);
                                    TextObjektivu.text = "ZJISTI JAK S KOCOUREM VYPNOUT LASEROVÉ ZABEZPEČENÍ";
                                    BylObjektivSKocouremRecepce = true;
                                }

                            }
                            // A separate if, but it can't also run after the branch above, because
                            // that branch doesn't change LazerProzkouman.
                            if (LazerProzkouman == false)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = " Čičmunďák. Ty ses snad z toho kumbálu teleportoval.";

                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                        }


                        if (hit.collider.name.Equals("PocitacRecepce"))
                        {
                            // Opening the reception PC hides the menu, objective and inventory
                            // buttons and any remark. World clicks are ignored while UiKlikani
                            // stays active.
                            UiKlikani.SetActive(true);
                            PCRecepce.SetActive(true);
                            MenuTlac.SetActive(false);
                            ObjektivTlac.SetActive(false);
                            inventarik.SetActive(false);
                            SchovejText();
                            SchovejObjektiv();
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_onoffPc);

                            // On the first visit, InfoPc runs on the UI3Lobby component 3 s later
                            // while the console video plays. Later visits skip both and show
                            // PcTextiky straight away.
                            if (aiUzByla == false)
                            {
                                UiKlikani.GetComponent<UI3Lobby>().Invoke("InfoPc", 3f);
                                aiUzByla = true;
                                videoKonzole.Play();
                            }
                            else if (aiUzByla == true)
                            {
                                PcTextiky.SetActive(true);
                            }
                        }

                        if (hit.collider.name.Equals("SkrinkyVsechny"))
                        {
                            // There are three outcomes. Before InfoZRecepce, a generic remark
                            // plays. After it and without the card, the locker art is swapped
                            // (SkrinkyUzVim on, NejakySkrinky off) and UzVimZeMusimHeslo is set.
                            // After it with the card, nothing happens.
                            if (InfoZRecepce == false)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Je tu hodně zamčených a zaprášených skříněk. ";

                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                            else if (InfoZRecepce == true && MámKartuZeSkrinky == false)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Teď vybrat tu správnou. Hmm. Některé z nich jsou nějak personalizované. Třeba by mi to pomohlo?";

                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                SkrinkyUzVim.SetActive(true);
                                NejakySkrinky.SetActive(false);
                                UzVimZeMusimHeslo = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                        }

                        if (hit.collider.name.Equals("SpatnaSkrinka"))
                        {
                            // With a hint and no card, the code panel opens. Without a hint, a 7 s
                            // remark plays and the search objective is shown once. With a hint and
                            // the card already taken, nothing happens.
                            if (AlesponJedenHint == true  && MámKartuZeSkrinky == false)
                            {
                                SkrinkyHesla.gameObject.SetActive(true);
                                HeslaExtra.gameObject.SetActive(true);

                                UiKlikani.SetActive(true);
                                MenuTlac.SetActive(false);
                                ObjektivTlac.SetActive(false);
                                SchovejObjektiv();
                                SchovejText();

                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_Locker);
                            }
                            if (AlesponJedenHint == false)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Musím zadat čtyřčíselnný kód, to je tisíce variací. Ale jestli se pro heslo nečím inspiroval, třeba mi stačí se rozhlédnout po okolích místnostech.";

                                ZavriInvoke();
                                Invoke("SchovejText", 7f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                                if (objektivUzBylNajsiDalsiHesla == false)
                                {
                                    Invoke("UkazObjektiv", 1f);
                                    TextObjektivu.text = "PROHLEDEJ OKOLÍ A ZKUS NAJÍT HESLO PRO SKŘÍŇKY";
                                    objektivUzBylNajsiDalsiHesla = true;
                                }
                            }
                        }

                        if (hit.collider.name.Equals("SpravnaSkrinka"))
                        {
                            // Works like the wrong locker, except that it sets SkrinkaJeSpravna
                            // first and its remark without a hint lasts 6 s.
                            if (AlesponJedenHint == true  && MámKartuZeSkrinky == false)
                            {
                                SkrinkaJeSpravna = true;

                                SkrinkyHesla.gameObject.SetActive(true);
                                HeslaExtra.gameObject.SetActive(true);
                                UiKlikani.SetActive(true);
                                MenuTlac.SetActive(false);
                                ObjektivTlac.SetActive(false);
                                SchovejObjektiv();
                                SchovejText();

                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_Locker);
                            }
                            if (AlesponJedenHint == false)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Musím zadat čtyřčíselnný kód, to je tisíce variací. Kruci. Ale jestli se pro heslo nečím inspiroval, třeba mi stačí se rozhlédnout po okolích místnostech.";

                                ZavriInvoke();
                                Invoke("SchovejText", 6f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                                // Shares objektivUzBylNajsiDalsiHesla with the wrong locker, so
                                // whichever locker is clicked first decides which objective text
                                // appears.
                                if (objektivUzBylNajsiDalsiHesla == false)
                                {
                                    Invoke("UkazObjektiv", 1f);
                                    TextObjektivu.text = "PROHLEDEJ OKOLÍ A ZKUS NAJÍT DALŠÍ MOŽNÉ KOMBINACE";
                                    objektivUzBylNajsiDalsiHesla = true;
                                }
                            }
                        }

                        if (hit.collider.name.Equals("Hint1"))
                        {
                            // A hint reveals one code and its button only after UzVimZeMusimHeslo
                            // is set and before the card is taken. Earlier it gives a plain
                            // remark, and after the card nothing happens. Any of the three hints
                            // sets AlesponJedenHint.
                            if (UzVimZeMusimHeslo == true && MámKartuZeSkrinky == false)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Jestli muže být heslo inspirované nějakým číslem, proč né takovým banálním? Zkusit to mohu.";
                                AlesponJedenHint = true;
                                H1slo.SetActive(true);
                                H1sloButton.SetActive(true);

                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                            else if (UzVimZeMusimHeslo == false)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Komplex 0001. Hmm ... ";

                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                        }

                        if (hit.collider.name.Equals("Hint2"))
                        {
                            // Hint2 reveals the H3slo pair, and Hint3 reveals the H2slo pair.
                            if (UzVimZeMusimHeslo == true && MámKartuZeSkrinky == false)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Další číslo, přímo na tomhle boxu. Mohu ho zkusit, jestli to není heslo.";
                                AlesponJedenHint = true;
                                H3sloButton.SetActive(true);
                                H3slo.SetActive(true);

                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                            else if (UzVimZeMusimHeslo == false)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Kocour zde roztrhal kabely. Měl štěstí, že to neusmažilo i jeho.";

                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                        }

                        if (hit.collider.name.Equals("Hint3"))
                        {
                            if (UzVimZeMusimHeslo == true && MámKartuZeSkrinky == false)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Strom, speciment 0276. Číslo, které by mohlo fungovat jako heslo.";
                                AlesponJedenHint = true;
                                H2slo.SetActive(true);
                                H2sloButton.SetActive(true);

                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                            else if (UzVimZeMusimHeslo == false)
                            {
                                dialogOkenko.SetActive(true);
                                dialogVevnitr.text = "Strom, speciment 0276. Možná něco vzácného.";

                                ZavriInvoke();
                                Invoke("SchovejText", 5f);
                                JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                        }

                        // Unlike the reception PC, this hides only the objective button:
                        // inventarik and a visible banner stay as they are.
                        if (hit.collider.name.Equals("PocitacBrana"))
                        {
                            UiKlikani.SetActive(true);
                            TechPocitacLobby.SetActive(true);
                            MenuTlac.SetActive(false);
                            ObjektivTlac.SetActive(false);
                            SchovejText();
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_onoffPc);
                        }

                        // From here on are plain look-at remarks. Each shows its text for 5 s
                        // using the usual cancel, schedule and flag sequence, and changes no
                        // progress flags.
                        if (hit.collider.name.Equals("KrabiceLobby"))
                        {
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Více krabic od QuadraTechu. Asi tu měli docela zastoupení.";

                            ZavriInvoke();
                            Invoke("SchovejText", 5f);
                            JeInvoke = true;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                        }

                        if (hit.collider.name.Equals("RecepceLobby"))
                        {
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Mhm, za tím oknem jsou matně vidět nějaký světla.";

                            ZavriInvoke();
                            Invoke("SchovejText", 5f);
                            JeInvoke = true;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                        }

                        if (hit.collider.name.Equals("MorfeusLobby"))
                        {
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Morfeus?";

                            ZavriInvoke();
                            Invoke("SchovejText", 5f);
                            JeInvoke = true;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                        }

                        if (hit.collider.name.Equals("StromLobby"))
                        {
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Živý- Teda, teď už mrtvý strom uprostřed haly. Je úplně suchý.";

                            ZavriInvoke();
                            Invoke("SchovejText", 5f);
                            JeInvoke = true;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                        }

                        if (hit.collider.name.Equals("StropDole"))
                        {
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Uf, tady se to pěkně drolí.";

                            ZavriInvoke();
                            Invoke("SchovejText", 5f);
                            JeInvoke = true;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                        }

                        if (hit.collider.name.Equals("KocourLobbycko"))
                        {
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Znovu si mě nezklamal, ty kouzelníku.";

                            ZavriInvoke();
                            Invoke("SchovejText", 5f);
                            JeInvoke = true;
                            A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble, A0bjectsSoundManager.instance.sound_KocourMeow);
                        }

                        if (hit.collider.name.Equals("TechTech"))
                        {
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Docela zastaralá technika. Nějak to furt všechno funguje, ale nereaguje to na žadný tlačítka.";

                            ZavriInvoke();
                            Invoke("SchovejText", 5f);
                            JeInvoke = true;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                        }


                    }
                }
            }
        }
    }

    /// <summary>
    /// A parameterless wrapper, so the switch can be delayed with Invoke by name.
    /// </summary>
    void ZmenaPostavy()
    {
        GoSwichin.SwitchCharacter();
    }

    /// <summary>
    /// The intro remark, scheduled from Start and held for 6 s.
    /// </summary>
    private void UvodDoLobby()
    {
        dialogOkenko.SetActive(true);
        dialogVevnitr.text = " Dobře, takže tohle by mělo lobby. Doufám, že by nějaký východ mohl být zde. Měla bych se tu porozhlédnout.";

        ZavriInvoke();
        Invoke("SchovejText", 6f);
        JeInvoke = true;
        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
    }

    /// <summary>
    /// Shows the objective banner and schedules it to hide after 8 s. An earlier scheduled hide is
    /// cancelled first, so a banner shown again stays its full 8 s.
    /// </summary>
    public void UkazObjektiv()
    {
        ObjektivLevelu.SetActive(true);
        CancelInvoke("SchovejObjektiv");
        Invoke("SchovejObjektiv", 8f);
        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_objektiv);
    }

    /// <summary>
    /// Serves as the 8 s timer callback and is also called directly when a panel opens. It leaves
    /// any pending timed hide in place, and that hide only hides the banner again unless
    /// UkazObjektiv has rescheduled it.
    /// </summary>
    public void SchovejObjektiv()
    {
        ObjektivLevelu.SetActive(false);
    }

    /// <summary>
    /// Serves as the timed callback and as a direct close. It clears JeInvoke and cancels every
    /// pending SchovejText on this component, including ones scheduled by Dvere3Lobby, before
    /// hiding the box.
    /// </summary>
    public void SchovejText()
    {
        JeInvoke = false;
        CancelInvoke("SchovejText");
        dialogOkenko.SetActive(false);
    }
    /// <summary>
    /// Called before scheduling a new hide, so the box stays open for the full time of the newest
    /// remark. For example, a remark at 0 s schedules a hide at 5 s, and another at 2 s cancels it
    /// and schedules one at 7 s, so the second remark isn't cut off at 5 s.
    /// </summary>
    public void ZavriInvoke()
    {
        if (JeInvoke == true)
        {
            CancelInvoke("SchovejText");
        }
    }
}
