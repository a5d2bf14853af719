/*
 * Moves the player between the lobby level's rooms when a door collider is clicked while the doors
 * are within reach. Each frame, if Zoey is the active character and the UiKlikani overlay is
 * hidden, a left click becomes a world point, and a zero-length 2D raycast finds the collider
 * under it. That collider's name decides which room objects turn on and off, which polygon bounds
 * the Cinemachine camera, and which sound plays. DvereCheck is set and cleared by trigger contact
 * with objects tagged DvereNext, and every named door needs it. Locked doors and the exit read
 * flags on Batuzek's Fanny3Pack and reuse its dialog box and hide timer.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;

public class Dvere3Lobby : MonoBehaviour
{
    /// <summary>
    /// Used only to load the next scene through TransitionToScene once the lobby gate is open.
    /// </summary>
    public SceneTma scenatma;

    public GameObject dialogOkenko;
    public Text dialogVevnitr;

    /// <summary>
    /// Camera bounds, one per room. A door branch assigns the target room's polygon to confinerL so
    /// the virtual camera stays inside that room.
    /// </summary>
    public PolygonCollider2D pcLobby;
    public PolygonCollider2D pcChodba;
    public PolygonCollider2D pcRecepce;
    public PolygonCollider2D pcTechRom;
    public PolygonCollider2D pcSatna;
    public CinemachineConfiner confinerL;
    public CinemachineVirtualCamera vcam;

    /// <summary>
    /// Root objects of the rooms. Each door branch switches off the room being left and switches on
    /// the one entered, so it assumes the player is in the room that the clicked door belongs to.
    /// </summary>
    [SerializeField] private GameObject LLOBBY;
    [SerializeField] private GameObject LCHODBA;
    [SerializeField] private GameObject LRECEPCE;
    [SerializeField] private GameObject LTECH;
    [SerializeField] private GameObject LSATNA;
    /// <summary>
    /// Holds the Fanny3Pack whose flags gate the tech-room door and the exit. Its dialog box and
    /// hide timer are reused by the locked-door remarks.
    /// </summary>
    [SerializeField] private GameObject Batuzek;

    public GameObject UiKlikani;
    public GameObject SwitchChars;
    /// <summary>
    /// Active only while in the reception. Entering from the corridor or tech room turns it on, and
    /// leaving to either turns it off.
    /// </summary>
    public GameObject cipinanek;

    /// <summary>
    /// True while this object overlaps a trigger tagged DvereNext. Every door branch requires it,
    /// and clicking a door without it only gives the remark to come closer.
    /// </summary>
    public bool DvereCheck;

    private void Update()
    {
        // Clicks count only while Zoey is active and UiKlikani is hidden, so doors can't be used
        // while a panel is open or while the other character is played.
        if (SwitchChars.GetComponent<CharacterSwitch>().ZoeyAktivni)
        {
            if (UiKlikani.activeSelf == false)
            {
                // Pokud stisknu levé tlačítko myši, proveď raycast.
                if (Input.GetMouseButtonDown(0))
                {
                    // Only x and y of the converted point are used, so the camera's depth doesn't
                    // matter.
                    Vector3 mousePos2D = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    // A zero-length ray reports the collider that contains the origin, which is
                    // the object under the cursor.
                    RaycastHit2D hit = Physics2D.Raycast(new Vector2(mousePos2D.x, mousePos2D.y),
                                            Vector2.zero);

                    if (hit.collider != null)
                    {
                        Debug.Log(hit.collider.gameObject.name);
                        // Doors are matched by exact GameObject name. The else-if chain runs at
                        // most one branch per click, and a name not listed here does nothing.
                        if (DvereCheck && hit.collider.name.Equals("LChodba"))
                        {
                            LLOBBY.gameObject.SetActive(false);
                            LCHODBA.gameObject.SetActive(true);
                            // Corridor and lobby use different framing: the corridor has screen Y
                            // 0.6 with orthographic size 6, and the lobby has 0.7 with size 7. The
                            // reception, changing room and tech room branches leave the lens
                            // alone, so those rooms keep the corridor values, because they are
                            // reached through the corridor.
                            vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.6f;
                            vcam.m_Lens.OrthographicSize = 6;
                            confinerL.m_BoundingShape2D = pcChodba;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                        else if (DvereCheck && hit.collider.name.Equals("CHLobby"))
                        {
                            LCHODBA.gameObject.SetActive(false);
                            LLOBBY.gameObject.SetActive(true);
                            vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.7f;
                            vcam.m_Lens.OrthographicSize = 7;
                            confinerL.m_BoundingShape2D = pcLobby;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                        else if (DvereCheck && hit.collider.name.Equals("CHRecepce"))
                        {
                            LRECEPCE.gameObject.SetActive(true);
                            LCHODBA.gameObject.SetActive(false);
                            confinerL.m_BoundingShape2D = pcRecepce;
                            cipinanek.gameObject.SetActive(true);
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                        else if (DvereCheck && hit.collider.name.Equals("RChodba"))
                        {
                            LCHODBA.gameObject.SetActive(true);
                            LRECEPCE.gameObject.SetActive(false);
                            confinerL.m_BoundingShape2D = pcChodba;
                            cipinanek.gameObject.SetActive(false);
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                        else if (DvereCheck && hit.collider.name.Equals("CHSatna"))
                        {
                            LCHODBA.gameObject.SetActive(false);
                            LSATNA.gameObject.SetActive(true);
                            confinerL.m_BoundingShape2D = pcSatna;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                        else if (DvereCheck && hit.collider.name.Equals("SChodba"))
                        {
                            LSATNA.gameObject.SetActive(false);
                            LCHODBA.gameObject.SetActive(true);
                            confinerL.m_BoundingShape2D = pcChodba;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                        else if (DvereCheck && hit.collider.name.Equals("RTechR"))
                        {
                            // These are two separate ifs, but the first never changes
                            // MámKartuZeSkrinky, so exactly one of them runs.
                            if (Batuzek.GetComponent<Fanny3Pack>().MámKartuZeSkrinky == true)
                            {
                                LTECH.gameObject.SetActive(true);
                                LRECEPCE.gameObject.SetActive(false);
                                confinerL.m_BoundingShape2D = pcTechRom;
                                cipinanek.gameObject.SetActive(false);

                                // With the card, karticanda is hidden and a remark is written into
                                // Fanny3Pack's box.
                                Batuzek.GetComponent<Fanny3Pack>().karticanda.SetActive(false);
                                Batuzek.GetComponent<Fanny3Pack>().dialogOkenko.SetActive(true);
                                Batuzek.GetComponent<Fanny3Pack>().dialogVevnitr.text = "Tak, a tady teď nějak otevřít ty dveře v hale.";
                                // ZavriInvoke cancels any pending hide, and a new 5 s hide is
                                // scheduled. The hide is invoked on the Fanny3Pack instance, so it
                                // is the same timer that Fanny3Pack cancels and reschedules for
                                // its own remarks. Setting JeInvoke lets the next remark cancel
                                // this one.
                                Batuzek.GetComponent<Fanny3Pack>().ZavriInvoke();
                                Batuzek.GetComponent<Fanny3Pack>().Invoke("SchovejText", 5f);
                                Batuzek.GetComponent<Fanny3Pack>().JeInvoke = true;
                                A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_DvereOpen, A0bjectsSoundManager.instance.sound_KartaTech);
                            }
                            if (Batuzek.GetComponent<Fanny3Pack>().MámKartuZeSkrinky == false)
                            {
                                Batuzek.GetComponent<Fanny3Pack>().dialogOkenko.SetActive(true);
                                Batuzek.GetComponent<Fanny3Pack>().dialogVevnitr.text = "Zavřený, ale daly by se otevřít kartou.";
                                Batuzek.GetComponent<Fanny3Pack>().ZavriInvoke();
                                Batuzek.GetComponent<Fanny3Pack>().Invoke("SchovejText", 5f);
                                Batuzek.GetComponent<Fanny3Pack>().JeInvoke = true;
                                A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble, A0bjectsSoundManager.instance.sound_zamceneDvere);
                            }
                        }
                        else if (DvereCheck && hit.collider.name.Equals("TRRecepce"))
                        {
                            LRECEPCE.gameObject.SetActive(true);
                            LTECH.gameObject.SetActive(false);
                            confinerL.m_BoundingShape2D = pcRecepce;
                            cipinanek.gameObject.SetActive(true);
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                        else if (DvereCheck && hit.collider.name.Equals("LNextLvl"))
                        {
                            // The gate flag picks between loading the scene 4Kancl and showing a
                            // remark. The two ifs are exclusive because the first branch doesn't
                            // change the flag.
                            if (Batuzek.GetComponent<Fanny3Pack>().BranaVLobbyOpen == true)
                            {
                                scenatma.TransitionToScene("4Kancl");
                            }
                            if (Batuzek.GetComponent<Fanny3Pack>().BranaVLobbyOpen == false)
                            {
                                Batuzek.GetComponent<Fanny3Pack>().dialogOkenko.SetActive(true);
                                Batuzek.GetComponent<Fanny3Pack>().dialogVevnitr.text = "Brána. Na rozdíl od té na druhé straně vypadá aktivní, možná by šla otevřít.";
                                Batuzek.GetComponent<Fanny3Pack>().ZavriInvoke();
                                Batuzek.GetComponent<Fanny3Pack>().Invoke("SchovejText", 5f);
                                Batuzek.GetComponent<Fanny3Pack>().JeInvoke = true;
                                A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                            }
                        }
                        else if (DvereCheck == false && hit.collider.gameObject.CompareTag("DvereNext"))
                        {
                            Batuzek.GetComponent<Fanny3Pack>().ZavriInvoke();
                            Batuzek.GetComponent<Fanny3Pack>().dialogOkenko.SetActive(true);
                            Batuzek.GetComponent<Fanny3Pack>().dialogVevnitr.text = "Musím blíž ke dveřím abych je otevřela.";
                            Batuzek.GetComponent<Fanny3Pack>().Invoke("SchovejText", 3f);
                            Batuzek.GetComponent<Fanny3Pack>().JeInvoke = true;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity calls these only when a 2D trigger collider and a Rigidbody2D take part. Entering sets
    /// the reach flag and leaving clears it.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("DvereNext"))
        {
            DvereCheck = true;
            Debug.Log("DVEŘE TRUE");
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("DvereNext"))
        {
            DvereCheck = false;
            Debug.Log("DVEŘE FALSE");
        }
    }
}
