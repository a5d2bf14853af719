/*
 * Handles mouse clicks on door colliders while the character "ZoeyAktivni" is active, either
 * moving the view between corridor, WC and tech room or showing a message in the Fanny4Pack dialog
 * window. OnTriggerEnter2D and OnTriggerExit2D keep DvereCheck set while this object overlaps a
 * trigger tagged "DvereNext", and Update reads that flag to choose between opening a door and
 * saying the player is too far away. A room change turns one room root off and another on, then
 * points the Cinemachine confiner at that room's polygon. The lift door loads the "5Labs" scene
 * through SceneTma once the Fanny4Pack flag mamOpenVytah is set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Cinemachine;

public class Dvere4Kancl : MonoBehaviour
{
    public SceneTma scenatma;
    public GameObject Batuzek;
    public GameObject cipin;
    public PolygonCollider2D pcChodba;
    public PolygonCollider2D pcWc;
    public PolygonCollider2D pcTechR;
    public CinemachineConfiner confinerL;
    public CinemachineVirtualCamera vcam;

    [SerializeField] GameObject KCHODBA;
    [SerializeField] GameObject KWC;
    [SerializeField] GameObject KTECHROM;
    public GameObject UiKlikani;
    public GameObject SwitchChars;

    /// <summary>
    /// Set to true on entering and false on exiting any "DvereNext" trigger, so leaving one such
    /// trigger clears it even if another is still overlapped.
    /// </summary>
    public bool DvereCheck;


    // Update is called once per frame
    void Update()
    {
        // Clicks are ignored unless the flag ZoeyAktivni is set and the UiKlikani object is
        // inactive.
        if (SwitchChars.GetComponent<CharacterSwitch>().ZoeyAktivni && UiKlikani.activeSelf == false)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // A zero-length direction makes this a point query, so it returns the 2D collider
                // under the cursor, or a hit with a null collider if there is none.
                RaycastHit2D hit = Physics2D.Raycast(new Vector2(mousePosition.x, mousePosition.y), Vector2.zero);

                if (hit.collider != null)
                {
                    Debug.Log(hit.collider.gameObject.name);

                    // The branches form one else-if chain keyed on the collider's name, so each
                    // click runs at most one branch; a "DvereNext" collider whose name is not
                    // listed does nothing while DvereCheck is true.
                    if (DvereCheck == true && hit.collider.name.Equals("CHTechR"))
                    {
                        // The door opens only if Fanny4Pack's techRoomOtevrena is true; otherwise
                        // the locked message is shown.
                        if (Batuzek.GetComponent<Fanny4Pack>().techRoomOtevrena == true)
                        {
                            KCHODBA.gameObject.SetActive(false);
                            KTECHROM.gameObject.SetActive(true);
                            // Swapping the confiner's bounding shape keeps the virtual camera
                            // within the newly active room.
                            confinerL.m_BoundingShape2D = pcTechR;

                            cipin.gameObject.SetActive(true);

                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                        else if (Batuzek.GetComponent<Fanny4Pack>().techRoomOtevrena == false)
                        {
                            // This dialog sequence recurs in several branches: show the window,
                            // set its text, call ZavriInvoke, then schedule SchovejText by name
                            // after 4 seconds and set JeInvoke.
                            Batuzek.GetComponent<Fanny4Pack>().dialogOkenko.SetActive(true);
                            Batuzek.GetComponent<Fanny4Pack>().dialogVevnitr.text = "Zamčeno. Možná?";
                            Batuzek.GetComponent<Fanny4Pack>().ZavriInvoke();
                            Batuzek.GetComponent<Fanny4Pack>().Invoke("SchovejText", 4f);
                            Batuzek.GetComponent<Fanny4Pack>().JeInvoke = true;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                        }
                    }

                    else if (DvereCheck == true && hit.collider.name.Equals("TRChodba"))
                    {
                        {
                            // Reverses the tech room entry: the corridor root comes back, the
                            // confiner returns to pcChodba and cipin is hidden.
                            KTECHROM.gameObject.SetActive(false);
                            KCHODBA.gameObject.SetActive(true);
                            confinerL.m_BoundingShape2D = pcChodba;

                            cipin.gameObject.SetActive(false);

                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        }
                    }

                    else if (DvereCheck == true && hit.collider.name.Equals("CHZachod"))
                    {
                        KCHODBA.gameObject.SetActive(false);
                        KWC.gameObject.SetActive(true);
                        confinerL.m_BoundingShape2D = pcWc;

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                        // cipin is shown in the WC only while the tech room is still locked; once
                        // techRoomOtevrena is true, its state here is left unchanged.
                        if (Batuzek.GetComponent<Fanny4Pack>().techRoomOtevrena == false)
                        {
                            cipin.gameObject.SetActive(true);
                        }


                    }
            
                    else if (DvereCheck == true && hit.collider.name.Equals("ZChodba"))
                    {
                        {
                            KWC.gameObject.SetActive(false);
                            KCHODBA.gameObject.SetActive(true);
                            confinerL.m_BoundingShape2D = pcChodba;

                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                            // Mirrors the WC entry check, so cipin is hidden on return only while
                            // the tech room is locked.
                            if (Batuzek.GetComponent<Fanny4Pack>().techRoomOtevrena == false)
                            {
                                cipin.gameObject.SetActive(false);
                            }
                        }

                    }
                    
                    else if(DvereCheck == true && hit.collider.name.Equals("CHNextLab"))
                    {
                        // With mamOpenVytah true, the click loads "5Labs" through scenatma and
                        // plays the lift sound; otherwise a message is shown.
                        if(Batuzek.GetComponent<Fanny4Pack>().mamOpenVytah == true)
                        {
                            scenatma.TransitionToScene("5Labs");
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_VytahEnter);
                        }
                        else if (Batuzek.GetComponent<Fanny4Pack>().mamOpenVytah == false)
                        {
                            Batuzek.GetComponent<Fanny4Pack>().dialogOkenko.SetActive(true);
                            Batuzek.GetComponent<Fanny4Pack>().dialogVevnitr.text = "Výtah. Mohl by mě dostat zase nahoru. Ale je zavřený, budu muset zjistit, jestli jde zprovoznit.";
                            Batuzek.GetComponent<Fanny4Pack>().ZavriInvoke();
                            Batuzek.GetComponent<Fanny4Pack>().Invoke("SchovejText", 4f);
                            Batuzek.GetComponent<Fanny4Pack>().JeInvoke = true;
                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                            // The objective is set only once: objektivUzBylHeleVytah becomes true
                            // here, and neither branch runs again after it or
                            // objektivUzBylventASroubovak is set. UkazObjektiv is scheduled one
                            // second later.
                            if (Batuzek.GetComponent<Fanny4Pack>().objektivUzBylHeleVytah == false && Batuzek.GetComponent<Fanny4Pack>().objektivUzBylventASroubovak == false)
                            {
                                Batuzek.GetComponent<Fanny4Pack>().Invoke("UkazObjektiv", 1f);
                                Batuzek.GetComponent<Fanny4Pack>().TextObjektivu.text = "ZJISTI, JAK ZPROVOZNIT VÝTAH";
                                Batuzek.GetComponent<Fanny4Pack>().objektivUzBylHeleVytah = true;
                            }
                        }
                    }

                    else if(DvereCheck == true && hit.collider.name.Equals("CHOffice"))
                    {
                        // This door has no open state and always shows the locked message.
                        Batuzek.GetComponent<Fanny4Pack>().dialogOkenko.SetActive(true);
                        Batuzek.GetComponent<Fanny4Pack>().dialogVevnitr.text = "Zamčeno.";
                        Batuzek.GetComponent<Fanny4Pack>().ZavriInvoke();
                        Batuzek.GetComponent<Fanny4Pack>().Invoke("SchovejText", 4f);
                        Batuzek.GetComponent<Fanny4Pack>().JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    else if (DvereCheck == false && hit.collider.gameObject.CompareTag("DvereNext"))
                    {
                        // Reached only when DvereCheck is false, so a click on any "DvereNext"
                        // door from outside its trigger shows a message. Here ZavriInvoke is
                        // called first, and SchovejText is scheduled after 3 seconds instead of 4.
                        Batuzek.GetComponent<Fanny4Pack>().ZavriInvoke();
                        Batuzek.GetComponent<Fanny4Pack>().dialogOkenko.SetActive(true);
                        Batuzek.GetComponent<Fanny4Pack>().dialogVevnitr.text = "Musím blíž ke dveřím abych je otevřela.";
                        Batuzek.GetComponent<Fanny4Pack>().Invoke("SchovejText", 3f);
                        Batuzek.GetComponent<Fanny4Pack>().JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);

                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks this object as near a door when it enters a trigger tagged "DvereNext". Update needs
    /// this flag before any door branch by name can run.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("DvereNext"))
        {
            DvereCheck = true;
            Debug.Log("DVEŘE TRUE");
        }
    }

    /// <summary>
    /// Clears the flag on leaving a "DvereNext" trigger, so later door clicks reach the far-away
    /// branch in Update.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("DvereNext"))
        {
            DvereCheck = false;
            Debug.Log("DVEŘE FALSE");

        }
    }


}
