/*
 * Handles left clicks on door hotspots while Zoey is the active character and moves her between
 * rooms. The name of the clicked collider picks a branch. That branch switches which room
 * GameObject is active, retunes the virtual camera's framing and orthographic size, points the
 * confiner at that room's polygon, and plays a door or stair sound. Doors respond only while
 * DvereCheck is true, which the trigger callbacks at the end set when this object overlaps a
 * DvereNext-tagged collider; otherwise clicking such a door shows a prompt to come closer. Locked
 * doors read flags on Batuzek's Fanny2Pack component, show a timed message and record progress
 * flags there instead.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;

public class Dvere2Zazemi : MonoBehaviour
{
    /// <summary>
    /// Used only by the lobby door branch, to start the transition to the 3Lobby scene once
    /// MamKliceLobby is set.
    /// </summary>
    public SceneTma scenatma;
    /// <summary>
    /// One bounding polygon per room; each door branch assigns the polygon of the room it opens, so
    /// it must match the room object activated in that same branch.
    /// </summary>
    public PolygonCollider2D pcChodba;
    public PolygonCollider2D pcSklad;
    public PolygonCollider2D pcZazemi;
    public PolygonCollider2D pcSchody1;
    public PolygonCollider2D pcSchody2;
    public PolygonCollider2D pcSchody3;
    public PolygonCollider2D pcKumbal;
    /// <summary>
    /// Its m_BoundingShape2D is swapped on every room change, keeping vcam inside the current room.
    /// </summary>
    public CinemachineConfiner confinerZ;

    /// <summary>
    /// Door branches fetch its CinemachineFramingTransposer and set m_ScreenY on the result
    /// directly, so the camera needs that body component.
    /// </summary>
    public CinemachineVirtualCamera vcam;
    /// <summary>
    /// Room root objects; each transition deactivates the room being left and activates the one
    /// entered, so these change in pairs.
    /// </summary>
    [SerializeField] private GameObject ZCHODBA;
    [SerializeField] private GameObject ZSKLAD;
    [SerializeField] private GameObject ZZAZEMI;
    [SerializeField] private GameObject Z1SCHODY;
    [SerializeField] private GameObject Z2SCHODY;
    [SerializeField] private GameObject Z3SCHODY;
    [SerializeField] private GameObject ZKUMBAL;
    /// <summary>
    /// Holds the Fanny2Pack component that owns the progress flags, dialog window, objective text
    /// and inventory UI used below; it is looked up again with GetComponent on every use.
    /// </summary>
    [SerializeField] private GameObject Batuzek;

    /// <summary>
    /// Set and cleared only by the trigger callbacks; it is not tied to one door, so overlapping
    /// any DvereNext trigger enables every door name handled in Update.
    /// </summary>
    public bool DvereCheck;

    public GameObject dialogOkenko;
    public Text dialogVevnitr;
    public Text jmenoVevnitr;

    /// <summary>
    /// While this object is active, clicks are ignored entirely.
    /// </summary>
    public GameObject UiKlikani;

    /// <summary>
    /// Shown while the current room is Zazemi or Kumbal and hidden when leaving either;
    /// stair-to-stair moves leave it as it is.
    /// </summary>
    public GameObject cipin;

    public GameObject SwitchChars;

    public GameObject ObjektivLevelu;
    public Text TextObjektivu;

    /// <summary>
    /// Makes the Zazemi objective appear once: set on the first powered entry and never cleared in
    /// this class.
    /// </summary>
    public bool objektivUzBylDoZazemi;
    public bool objektivUzBylKonfKocour;

    // Update is called once per frame
    void Update()
    {
        // Clicks count only when the CharacterSwitch on SwitchChars reports ZoeyAktivni and the
        // UiKlikani overlay is hidden.
        if (SwitchChars.GetComponent<CharacterSwitch>().ZoeyAktivni && !UiKlikani.activeSelf)
        {

            if (Input.GetMouseButtonDown(0))
            {

                // Converts the cursor to world space; only x and y are used afterwards, so the z
                // from the camera has no effect.
                Vector3 rayPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                // A zero direction makes the cast a point test, returning the collider under the
                // cursor or a hit whose collider is null.
                RaycastHit2D hit = Physics2D.Raycast(new Vector2(rayPosition.x, rayPosition.y), Vector2.zero);

                if (hit.collider != null)
                {
                    // Logs every hit, including clicks that match no door name.
                    Debug.Log(hit.collider.gameObject.name);

                    // Inside this block each else binds to the name test just before it, so the
                    // names are compared in order and at most one branch runs per click; the
                    // repeated DvereCheck tests are always true here.
                    if (DvereCheck)
                    {
                        if (hit.collider.name.Equals("CHSklad")) //2chodba
                        {
                            ZCHODBA.gameObject.SetActive(false);
                            ZSKLAD.gameObject.SetActive(true);
                            // Sklad is framed wider than the other rooms: size 8 with ScreenY 0.7,
                            // against 6 and 0.6 for Chodba, Zazemi and Kumbal.
                            vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.7f;
                            vcam.m_Lens.OrthographicSize = 8;
                            confinerZ.m_BoundingShape2D = pcSklad;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                        else if (hit.collider.name.Equals("SChodba")) //2chodba
                        {
                            ZCHODBA.gameObject.SetActive(true);
                            ZSKLAD.gameObject.SetActive(false);
                            vcam.m_Lens.OrthographicSize = 6;
                            vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.6f;
                            confinerZ.m_BoundingShape2D = pcChodba;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                        else if (hit.collider.name.Equals("SZazemi")) //2sklad
                        {
                            // The door into Zazemi stays shut until ElektřinaOn is true; the
                            // locked case only shows a message and changes no room or camera
                            // state.
                            if (!Batuzek.GetComponent<Fanny2Pack>().ElektřinaOn)
                            {
                                // Every message branch opens the dialog, sets its text, calls
                                // ZavriInvoke, schedules SchovejText after a delay in seconds and
                                // sets JeInvoke.
                                Batuzek.GetComponent<Fanny2Pack>().dialogOkenko.SetActive(true);

                                Batuzek.GetComponent<Fanny2Pack>().dialogVevnitr.text = "Bez proudu to nemusím ani zkoušet. Zavřený. ";
                                Batuzek.GetComponent<Fanny2Pack>().ZavriInvoke();
                                Batuzek.GetComponent<Fanny2Pack>().Invoke("SchovejText", 5);
                                Batuzek.GetComponent<Fanny2Pack>().JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                            else if (Batuzek.GetComponent<Fanny2Pack>().ElektřinaOn)
                            {
                                ZZAZEMI.gameObject.SetActive(true);
                                ZSKLAD.gameObject.SetActive(false);
                                vcam.m_Lens.OrthographicSize = 6;
                                vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.6f;
                                confinerZ.m_BoundingShape2D = pcZazemi;
                                cipin.gameObject.SetActive(true);
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);

                                // On the first powered entry, writes the objective text into
                                // Fanny2Pack and schedules its UkazObjektiv one second later; the
                                // flag then makes later entries skip this.
                                if (!objektivUzBylDoZazemi)
                                {
                                    Batuzek.GetComponent<Fanny2Pack>().Invoke("UkazObjektiv", 1);

                                    Batuzek.GetComponent<Fanny2Pack>().TextObjektivu.text = "PROZKOUMEJ ZÁZEMÍ A SCHODIŠTĚ";
                                    objektivUzBylDoZazemi = true;
                                }
                            }

                        }
                        else if (DvereCheck)
                        if (hit.collider.name.Equals("ZSklad")) //zazemi
                        {
                            // Returning to Sklad restores its wider framing and hides cipin.
                            ZZAZEMI.gameObject.SetActive(false);
                            ZSKLAD.gameObject.SetActive(true);
                            vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.7f;
                            vcam.m_Lens.OrthographicSize = 8;
                            confinerZ.m_BoundingShape2D = pcSklad;
                            cipin.gameObject.SetActive(false);
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);

                        }
                        else if (DvereCheck)
                        if (hit.collider.name.Equals("ZSchody1")) //zazemi
                        {
                            // Going up to Schody1 requires KocourProzkouman; until then the click
                            // only shows a hint.
                            if (!Batuzek.GetComponent<Fanny2Pack>().KocourProzkouman)
                            {
                                Batuzek.GetComponent<Fanny2Pack>().dialogOkenko.SetActive(true);

                                Batuzek.GetComponent<Fanny2Pack>().dialogVevnitr.text = "Než budu pokračovat, měla bych se tu ještě jednou rozhlédnout.";
                                Batuzek.GetComponent<Fanny2Pack>().ZavriInvoke();
                                Batuzek.GetComponent<Fanny2Pack>().Invoke("SchovejText", 5);
                                Batuzek.GetComponent<Fanny2Pack>().JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                            else if (Batuzek.GetComponent<Fanny2Pack>().KocourProzkouman)
                            {
                                ZZAZEMI.gameObject.SetActive(false);
                                Z1SCHODY.gameObject.SetActive(true);
                                vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.7f;
                                // All three stair rooms share size 6.5 and ScreenY 0.7, because
                                // the stair-to-stair branches change only the confiner and keep
                                // the lens set here or when leaving Kumbal.
                                vcam.m_Lens.OrthographicSize = 6.5f;
                                confinerZ.m_BoundingShape2D = pcSchody1;
                                cipin.gameObject.SetActive(false);
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                            }


                        }
                        else if (DvereCheck)
                        if (hit.collider.name.Equals("S1Zazemi")) //schody1
                        {
                            // No flag is checked when coming back down to Zazemi from Schody1.
                            ZZAZEMI.gameObject.SetActive(true);
                            Z1SCHODY.gameObject.SetActive(false);
                            vcam.m_Lens.OrthographicSize = 6;
                            vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.6f;
                            confinerZ.m_BoundingShape2D = pcZazemi;
                            cipin.gameObject.SetActive(true);
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);


                        }
                        else if (DvereCheck)
                        if (hit.collider.name.Equals("S1Schody2")) //schody1
                        {
                            // Stair moves play the stair sound rather than the door sound and
                            // leave the lens and cipin untouched.
                            Z2SCHODY.gameObject.SetActive(true);
                            Z1SCHODY.gameObject.SetActive(false);
                            confinerZ.m_BoundingShape2D = pcSchody2;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_Schody);
                        }
                        else if (DvereCheck)
                        if (hit.collider.name.Equals("S2Schody1")) //schody2
                        {
                            Z1SCHODY.gameObject.SetActive(true);
                            Z2SCHODY.gameObject.SetActive(false);
                            confinerZ.m_BoundingShape2D = pcSchody1;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_Schody);
                        }
                        else if (DvereCheck)
                        if (hit.collider.name.Equals("S2Schody3")) //schody2
                        {
                            Z3SCHODY.gameObject.SetActive(true);
                            Z2SCHODY.gameObject.SetActive(false);
                            confinerZ.m_BoundingShape2D = pcSchody3;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_Schody);
                        }
                        else if (DvereCheck)
                        if (hit.collider.name.Equals("S3Schody2")) //schody3
                        {
                            Z2SCHODY.gameObject.SetActive(true);
                            Z3SCHODY.gameObject.SetActive(false);
                            confinerZ.m_BoundingShape2D = pcSchody2;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_Schody);
                        }
                        else if (DvereCheck)
                        if (hit.collider.name.Equals("S2Kumbal"))// ZAZEMI
                        {
                            // Kumbal opens only once KumbalOdemcen is set; each locked attempt
                            // marks KumbalProzkouman, which feeds the combined check below.
                            if (!Batuzek.GetComponent<Fanny2Pack>().KumbalOdemcen)
                            {
                                Batuzek.GetComponent<Fanny2Pack>().dialogOkenko.SetActive(true);

                                Batuzek.GetComponent<Fanny2Pack>().dialogVevnitr.text = "Úklidová místnost. Zavřeno.";
                                Batuzek.GetComponent<Fanny2Pack>().ZavriInvoke();
                                Batuzek.GetComponent<Fanny2Pack>().Invoke("SchovejText", 4);
                                Batuzek.GetComponent<Fanny2Pack>().JeInvoke = true;

                                Batuzek.GetComponent<Fanny2Pack>().KumbalProzkouman = true;
                                A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble, A0bjectsSoundManager.instance.sound_zamceneDvere);

                                // Schedules ZpetZaCipem once, when the other three flags are set
                                // and dialogDvereZazemiByl is still false. Example: with
                                // LobbyProzkouman already true, the first locked Kumbal click
                                // schedules it at 5 seconds, one second after SchovejText at 4.
                                if (Batuzek.GetComponent<Fanny2Pack>().KocourProzkouman && Batuzek.GetComponent<Fanny2Pack>().LobbyProzkouman && Batuzek.GetComponent<Fanny2Pack>().VzkazPrecteny && !Batuzek.GetComponent<Fanny2Pack>().dialogDvereZazemiByl)
                                {
                                    Batuzek.GetComponent<Fanny2Pack>().Invoke("ZpetZaCipem", 5);
                                    Batuzek.GetComponent<Fanny2Pack>().dialogDvereZazemiByl = true;
                                }
                            }
                            else if (Batuzek.GetComponent<Fanny2Pack>().KumbalOdemcen)
                            {
                                // Kumbal uses Zazemi's size 6 and ScreenY 0.6 and shows cipin.
                                ZKUMBAL.gameObject.SetActive(true);
                                Z2SCHODY.gameObject.SetActive(false);
                                vcam.m_Lens.OrthographicSize = 6;
                                vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.6f;
                                confinerZ.m_BoundingShape2D = pcKumbal;
                                cipin.gameObject.SetActive(true);
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                            }
                        }
                        else if (DvereCheck)
                        if (hit.collider.name.Equals("KSchody2")) // kumbal
                        {
                            // Back on Schody2, the stair lens values are restored here because the
                            // stair branches never set them.
                            ZKUMBAL.gameObject.SetActive(false);
                            Z2SCHODY.gameObject.SetActive(true);
                            vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.7f;
                            vcam.m_Lens.OrthographicSize = 6.5f;
                            confinerZ.m_BoundingShape2D = pcSchody2;
                            cipin.gameObject.SetActive(false);
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                        else if (DvereCheck)
                        if (hit.collider.name.Equals("S3Lobby"))
                        {
                            // Mirrors the Kumbal door: while MamKliceLobby is false it records
                            // LobbyProzkouman and can schedule the same one-time ZpetZaCipem.
                            if (!Batuzek.GetComponent<Fanny2Pack>().MamKliceLobby)
                            {
                                Batuzek.GetComponent<Fanny2Pack>().dialogOkenko.SetActive(true);

                                Batuzek.GetComponent<Fanny2Pack>().dialogVevnitr.text = "Zaměstanencký východ do Lobby. Dveře jsou zamčené, ale aktivní. Nečím se otevřít nejspíš dají. ";
                                Batuzek.GetComponent<Fanny2Pack>().ZavriInvoke();
                                Batuzek.GetComponent<Fanny2Pack>().Invoke("SchovejText", 5);
                                Batuzek.GetComponent<Fanny2Pack>().JeInvoke = true;
                                Batuzek.GetComponent<Fanny2Pack>().LobbyProzkouman = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                                // Whichever locked door completes the flag set first schedules the
                                // follow-up, here at 6 seconds, one second after the 5-second
                                // SchovejText; dialogDvereZazemiByl stops the other door from
                                // scheduling it again.
                                if (Batuzek.GetComponent<Fanny2Pack>().KocourProzkouman && Batuzek.GetComponent<Fanny2Pack>().KumbalProzkouman && Batuzek.GetComponent<Fanny2Pack>().VzkazPrecteny && !Batuzek.GetComponent<Fanny2Pack>().dialogDvereZazemiByl)
                                {
                                    Batuzek.GetComponent<Fanny2Pack>().Invoke("ZpetZaCipem", 6);
                                    Batuzek.GetComponent<Fanny2Pack>().dialogDvereZazemiByl = true;
                                }
                                
                            }
                            else if (Batuzek.GetComponent<Fanny2Pack>().MamKliceLobby)
                            {
                                // Leaves for the next scene, hides the inventory UI and plays the
                                // open and unlock sounds together; no room, camera or confiner
                                // change is made.
                                scenatma.TransitionToScene("3Lobby");
                                Batuzek.GetComponent<Fanny2Pack>().InventarUI.SetActive(false);

                                A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_DvereOpen, A0bjectsSoundManager.instance.sound_Unlock);
                            }
                        }
                    }
                    else if (!DvereCheck && hit.collider.gameObject.CompareTag("DvereNext"))
                    {
                        // Out of range of every DvereNext trigger, clicking a door-tagged collider
                        // only shows a 3-second prompt to move closer; untagged hits do nothing
                        // past the log line.
                        Batuzek.GetComponent<Fanny2Pack>().ZavriInvoke();
                        Batuzek.GetComponent<Fanny2Pack>().dialogOkenko.SetActive(true);
                        Batuzek.GetComponent<Fanny2Pack>().dialogVevnitr.text = "Musím blíž ke dveřím abych je otevřela.";
                        Batuzek.GetComponent<Fanny2Pack>().Invoke("SchovejText", 3);
                        Batuzek.GetComponent<Fanny2Pack>().JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                    }
                }
            }
        }
    }
   

    /// <summary>
    /// Entering a DvereNext-tagged trigger enables door clicks in Update.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("DvereNext"))
        {
            DvereCheck = true;
            Debug.Log("DVEŘE TRUE");
        }
    }

    /// <summary>
    /// Only a bool is kept, so leaving any DvereNext trigger clears it.
    /// </summary>
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("DvereNext"))
        {
            DvereCheck = false;
            Debug.Log("DVEŘE FALSE");
        }
    }


}
