/*
 * Runs click interactions for scene objects. Each frame with the mouse pressed and UiKlikani
 * hidden, the collider under the cursor is matched by name to show a dialog line, open the menu or
 * console screen, or show the goal banner. Every dialog follows one pattern: ZavriInvoke cancels
 * any pending hide, the text is set, SchovejText is scheduled and JeInvoke is raised, so a newer
 * line is never cut short by an older timer. The progress flags advance the goal text, and
 * Dvere1Intro also reads and writes them through this component.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Rendering.Universal;

public class Fanny1Pack : MonoBehaviour
{
    public GameObject dialogOkenko;
    public Text dialogVevnitr;

    public PlayerInput ZoeyInput;
    public GameObject Batuzek;

    public GameObject ZoeyPostava;

    public GameObject Uicko;

    public GameObject Objektiky;

    public GameObject ObjektivLevelu;
    public Text TextObjektivu;

    /// <summary>
    /// Set once the CHDvereVen goal text has been shown, so later CHDvereVen clicks don't replace
    /// the goal or show the banner again.
    /// </summary>
    public bool objektivUzBylVen = false;

    public GameObject KonzoleZazemi;
    public GameObject UiKlikani;
    public GameObject MenuTlac;
    public GameObject Menicko;
    public GameObject ObjektivTlac;

    public AudioSource audioData;
    public AudioClip openKabinet;

    /// <summary>
    /// The first PokojKonzoleLook click only sets this and shows a line; every later click opens
    /// the console screen.
    /// </summary>
    public bool konzole_kliknuta = false;

    /// <summary>
    /// True while a SchovejText call is scheduled; ZavriInvoke checks it before cancelling, and
    /// SchovejText clears it.
    /// </summary>
    public bool JeInvoke = false;

    /// <summary>
    /// VytahProzkouman and KonzoleProzkoumana together gate ProzkoumanoCoSlo; DvereProzkoumany, set
    /// on CHDvereVen after that, lets Dvere1Intro open the elevator view.
    /// </summary>
    public bool KonzoleProzkoumana = false;
    public bool VytahProzkouman = false;
    public bool DvereProzkoumany = false;

    public GameObject VytahOtevrenyWtf;
    [SerializeField] GameObject DvereScr;

    public GameObject VytahSvetloIn;
    public Light2D VytahSvetloVenku;

    public GameObject DvereVenSmolik;

    /// <summary>
    /// Once-only latch: set when ProzkoumanoCoSlo is scheduled, it blocks a second scheduling and
    /// is required before CHDvereVen advances.
    /// </summary>
    public bool ZnovuNeText = false;

    public GameObject VidejkoPryc;

    public VideoPlayer videoKonzole;

    /// <summary>
    /// The video plays only on the first console opening; later openings show PCTextik instead.
    /// </summary>
    public bool videoPrehrano = false;

    public GameObject PCTextik;

    private void Start()
    {
        audioData = GetComponent<AudioSource>();

        // The goal text is set now, and the banner appears one second later through UkazObjektiv.
        Invoke("UkazObjektiv", 1f);
        TextObjektivu.text = "PROZKOUMEJ OPUŠTĚNOU CHODBU A MÍSTNOSTI";
    }

  
    private void Update()
    {

        // Does its own point raycast, separate from Dvere1Intro's; both react to the same click,
        // each matching its own names.
        if (!UiKlikani.activeSelf)
        {
            if (Input.GetMouseButtonDown(0))
            {

                Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                RaycastHit2D hit = Physics2D.Raycast(new Vector2(worldPoint.x, worldPoint.y), Vector2.zero);

                if (hit.collider != null)
                {
                    Debug.Log(hit.collider.gameObject.name);

                    if (hit.collider.name.Equals("MenuOpen"))
                    {
                        // Activating UiKlikani stops world-click handling here and in Dvere1Intro
                        // while the menu is up; the dialog and goal banner are hidden at once
                        // rather than waiting for their timers.
                        UiKlikani.SetActive(true);
                        MenuTlac.SetActive(false);
                        Menicko.SetActive(true);
                        ObjektivTlac.SetActive(false);
                        SchovejText();
                        SchovejObjektiv();

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_menu);
                    }

                    if (hit.collider.name.Equals("ObjektivInfo"))
                    {
                        UkazObjektiv();

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_objektiv);
                    }


                    //Objekty//

                    if (hit.collider.name.Equals("CHZamceneDvere"))
                    {
                        // The cancel comes first so an earlier line's pending hide can't close
                        // this one. Example: a 4 s line shown at t=0, then this click at t=2.
                        // Without the cancel it would vanish at t=4; with it, it stays until t=6.
                        ZavriInvoke();
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Zamčené nebo zabarikádované, pochybuji, že se tam dostanu.";
                        Invoke("SchovejText", 4f);
                        JeInvoke = true;

                        A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble, A0bjectsSoundManager.instance.sound_zamceneDvere);
                    }

                    if (hit.collider.name.Equals("CH_plakaty"))
                    {
                        ZavriInvoke();
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Vybledlé reklamy, sotva přečtu, co na nich je. Ty už tu chvíli viset budou.";
                        Invoke("SchovejText", 4f);
                        JeInvoke = true;

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    if (hit.collider.name.Equals("CH_krabice"))
                    {
                        ZavriInvoke();
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Bytelné krabice, co asi skrývají? Mohla bych se sem později vrátit s nějakým náčiním, abych je otevřela.";
                        Invoke("SchovejText", 4f);
                        JeInvoke = true;

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    if (hit.collider.name.Equals("CHVytahPanel"))
                    {
                        ZavriInvoke();
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Výtah není aktivní.";
                        Invoke("SchovejText", 3f);
                        JeInvoke = true;
                        // The panel is marked examined before the check below, so this same click
                        // can satisfy the unlock condition.
                        VytahProzkouman = true;

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                        // When both flags hold, ProzkoumanoCoSlo runs 4 s later, after this line's
                        // 3 s hide. DvereVenSmolik is hidden, and ZnovuNeText keeps this from
                        // being scheduled twice.
                        if(VytahProzkouman && KonzoleProzkoumana && !ZnovuNeText)
                        {
                            Invoke("ProzkoumanoCoSlo", 4f);
                            DvereVenSmolik.SetActive(false);
                            ZnovuNeText = true;
                        }

                        // Once DvereProzkoumany is set, the text is overwritten in place; the hide
                        // scheduled above still applies.
                        if (DvereProzkoumany)
                        {
                            dialogVevnitr.text = "Dala bych krk za to, že ten výtah ještě před chvíli nefungoval.";
                        }
                    }

                    if (hit.collider.name.Equals("CHDvereVen"))
                    {
                        // Needs ZnovuNeText, so this advances only after ProzkoumanoCoSlo has been
                        // scheduled; otherwise the else branch shows a refusal.
                        if (VytahProzkouman && KonzoleProzkoumana && ZnovuNeText)
                        {
                            ZavriInvoke();
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Tak tohle jsem určitě nezavřela já. To si ze mě dělaš srandu? Jak se teď dostanu ven?! Kruci.";
                            Invoke("SchovejText", 5f);
                            JeInvoke = true;
                            DvereProzkoumany = true;

                            // Swaps the elevator visuals: hides VytahOtevrenyWtf, shows
                            // VytahSvetloIn and turns the outside Light2D green.
                            VytahOtevrenyWtf.SetActive(false);
                            VytahSvetloIn.SetActive(true);
                            VytahSvetloVenku.color = Color.green;

                            A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble, A0bjectsSoundManager.instance.sound_zamceneDvere);

                            if (!objektivUzBylVen)
                            {
                                TextObjektivu.text = "NAJDI JINOU CESTU VEN";
                                Invoke("UkazObjektiv", 1f);
                                objektivUzBylVen = true;
                            }

                        }

                        else
                        {
                            ZavriInvoke();
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Nebudu odsud odcházet, třeba tu ještě něco najdu.";
                            Invoke("SchovejText", 4f);
                            JeInvoke = true;

                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                        }
                    }

                    if (hit.collider.name.Equals("PokojHadryLook"))
                    {
                        ZavriInvoke();
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Oblečení. Chvilku už tu asi leží.";
                        Invoke("SchovejText", 4f);
                        JeInvoke = true;

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    if (hit.collider.name.Equals("PokojKablyLook"))
                    {
                        ZavriInvoke();
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Něco tu bylo. Pravděpodobně tu nejsem první. ";
                        Invoke("SchovejText", 4f);
                        JeInvoke = true;

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    if (hit.collider.name.Equals("PokojKuchynLook"))
                    {
                        ZavriInvoke();
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Různá technika, ale všechno je vypnutý, rezavý a nefunkční.";
                        Invoke("SchovejText", 4f);
                        JeInvoke = true;

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    if (hit.collider.name.Equals("PokojOknoLook"))
                    {
                        ZavriInvoke();
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Je odsud docela pěkný výhled na město.";
                        Invoke("SchovejText", 4f);
                        JeInvoke = true;

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    if (hit.collider.name.Equals("PokojKonzoleLook"))
                    {
                        // Two-step interaction: the first click only sets konzole_kliknuta, and
                        // every later click opens KonzoleZazemi.
                        if (konzole_kliknuta)
                        {
                            // The console screen takes over: UiKlikani blocks world clicks, and
                            // the buttons, banner and dialog are hidden.
                            UiKlikani.SetActive(true);
                            KonzoleZazemi.SetActive(true);
                            MenuTlac.SetActive(false);
                            ObjektivTlac.SetActive(false);
                            SchovejObjektiv();
                            SchovejText();

                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_onoffPc);

                            if (videoPrehrano)
                            {
                                PCTextik.SetActive(true);
                            }else if (!videoPrehrano)
                            {
                                videoKonzole.Play();
                                videoPrehrano = true;
                                // Invoke by name schedules VideoAway on the UI1Intro component of
                                // UiKlikani, 3 s after playback starts.
                                UiKlikani.GetComponent<UI1Intro>().Invoke("VideoAway", 3f);
                            }


                            // Same unlock check as the elevator panel, with a 2 s delay here.
                            if (VytahProzkouman && KonzoleProzkoumana && !ZnovuNeText)
                            {
                                Invoke("ProzkoumanoCoSlo", 2f);
                                DvereVenSmolik.SetActive(false);
                                ZnovuNeText = true;
                            }
                        }

                        else if (!konzole_kliknuta)
                        {
                            dialogOkenko.SetActive(true);
                            dialogVevnitr.text = "Zajímalo by mě zda je ještě funkční. Mohla bych to zkusit.";
                            konzole_kliknuta = true;
                            ZavriInvoke();
                            Invoke("SchovejText", 4f);
                            JeInvoke = true;

                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                        }


                    }
                }
            }
        }


    }

    /// <summary>
    /// Scheduled once, from either the panel or the console branch. It shows a 6 s line, switches
    /// the goal text and shows the banner one second later.
    /// </summary>
    private void ProzkoumanoCoSlo()
    {
        ZavriInvoke();
        dialogOkenko.SetActive(true);
        dialogVevnitr.text = "Tak tohle nebyla moc výhra, skoro nic tu není. Asi bych měla vyrazit odsud, než někdo příjde na to, že tu čmuchám.";
        Invoke("SchovejText", 6f);
        JeInvoke = true;
        ZnovuNeText = true;
        TextObjektivu.text = " ODEJDI Z OBLASTI";
        Invoke("UkazObjektiv", 1f);

        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
    }
 
    /// <summary>
    /// Shows the goal banner and hides it after 5 seconds; an earlier pending hide is dropped first.
    /// </summary>
    public void UkazObjektiv()
    {
        ObjektivLevelu.SetActive(true);
        CancelInvoke("SchovejObjektiv");
        Invoke("SchovejObjektiv", 5f);
        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_objektiv);
    }

    public void SchovejObjektiv()
    {
        ObjektivLevelu.SetActive(false);
    }

    /// <summary>
    /// Hides at once and cancels any remaining scheduled hide, so calling it early (menu, console)
    /// leaves no stray timer.
    /// </summary>
    public void SchovejText()
    {
        JeInvoke = false;
        CancelInvoke("SchovejText");
        dialogOkenko.SetActive(false);
        Debug.Log("Okénko schováno.");
    }


    /// <summary>
    /// Cancels only when JeInvoke says a hide is pending; callers then show new text and schedule
    /// their own hide.
    /// </summary>
    public void ZavriInvoke()
    {
        if (JeInvoke)
        {
            Debug.Log("Invoke zrušen, běží další .. ");
            CancelInvoke("SchovejText");
        }
    }



}
