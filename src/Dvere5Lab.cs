/*
 * Handles clicks on door hotspots to move between three rooms. A left click is hit-tested at the
 * cursor's world point, and the clicked collider's name picks which room root to hide and which to
 * show, which polygon the Cinemachine confiner uses, and a door sound. Door clicks work only while
 * DvereCheck is true, and the trigger callbacks keep that flag in step with overlap of colliders
 * tagged DvereNext. The Fanny5Pack on Batuzek shows the one-time room remarks and the too-far hint
 * through its dialog panel and hide timer.
 */
using UnityEngine;
using Cinemachine;
using UnityEngine.InputSystem;

public class Dvere5Lab : MonoBehaviour
{
    public PolygonCollider2D pcKomora;
    public PolygonCollider2D pcLab;
    public PolygonCollider2D pcServer;
    public CinemachineConfiner confinerL;
    public CinemachineVirtualCamera vcam;

    [SerializeField] private GameObject LKOMORA;
    [SerializeField] private GameObject LLAB;
    [SerializeField] private GameObject LSERVER;
    [SerializeField] private GameObject Batuzek;

    /// <summary>
    /// Each flag is set once its first-entry remark has been shown, so re-entering the server room
    /// or the lab plays only the door sound.
    /// </summary>
    public bool komentKServeru = false;
    public bool komentKLabce = false;

    /// <summary>
    /// True only while this object overlaps a DvereNext trigger. Every door branch in Update
    /// requires it to be true, and the too-far hint requires it to be false.
    /// </summary>
    public bool DvereCheck = false;

    private void Update()
    {   
        if (Input.GetMouseButtonDown(0))
        {
            // A raycast with a Vector2.zero direction acts as a point test: it returns a collider
            // containing the clicked world point, or a hit whose collider is null if there is
            // none.
            Vector2 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D rh2d = Physics2D.Raycast(new Vector2(wp.x, wp.y), Vector2.zero);

            if (rh2d.collider != null)
            {
                Debug.Log(rh2d.collider.gameObject.name);

                // The branches form an else-if chain on the clicked collider's name, so one click
                // makes at most one transition. Each transition swaps the active room root and
                // moves the camera confiner to that room's polygon, so the camera stays inside the
                // new room.
                if (DvereCheck && rh2d.collider.name.Equals("KLab"))
                {
                    LKOMORA.gameObject.SetActive(false);
                    LLAB.gameObject.SetActive(true);
                    confinerL.m_BoundingShape2D = pcLab;
                    A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);

                    if (!komentKLabce)
                    {
                        // The remark shows the panel and sets its text. It then cancels any
                        // pending SchovejText, so an earlier dialog's timer cannot close this one
                        // early. Finally it schedules a 4 s hide and sets JeInvoke, so the next
                        // dialog knows a hide is pending.
                        Batuzek.GetComponent<Fanny5Pack>().dialogOkenko.SetActive(true);
                        Batuzek.GetComponent<Fanny5Pack>().dialogVevnitr.text = "No, sakra.";
                        Batuzek.GetComponent<Fanny5Pack>().ZavriInvoke();
                        Batuzek.GetComponent<Fanny5Pack>().Invoke("SchovejText", 4f);
                        Batuzek.GetComponent<Fanny5Pack>().JeInvoke = true;
                        komentKLabce = true;
                    }
                    
                }

                else if (DvereCheck && rh2d.collider.name.Equals("LKomora"))
                {
                    LLAB.gameObject.SetActive(false);
                    LKOMORA.gameObject.SetActive(true);
                    
                    confinerL.m_BoundingShape2D = pcKomora;
                    A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                    
                }

                else if (DvereCheck && rh2d.collider.name.Equals("LServer"))
                {
                    LLAB.gameObject.SetActive(false);
                    LSERVER.gameObject.SetActive(true);
                    confinerL.m_BoundingShape2D = pcServer;
                    A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);

                    if (!komentKServeru)
                    {
                        Batuzek.GetComponent<Fanny5Pack>().dialogOkenko.SetActive(true);
                        Batuzek.GetComponent<Fanny5Pack>().dialogVevnitr.text = "Tohle se mi moc nelíbí.";
                        Batuzek.GetComponent<Fanny5Pack>().ZavriInvoke();
                        Batuzek.GetComponent<Fanny5Pack>().Invoke("SchovejText", 4f);
                        Batuzek.GetComponent<Fanny5Pack>().JeInvoke = true;
                        komentKServeru = true;
                    }
                   
                }

                else if (DvereCheck && rh2d.collider.name.Equals("SLab"))
                {
                    LSERVER.gameObject.SetActive(false);
                    LLAB.gameObject.SetActive(true);
                    confinerL.m_BoundingShape2D = pcLab;
                    A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                }

                else if (!DvereCheck && rh2d.collider.gameObject.CompareTag("DvereNext"))
                {
                    Batuzek.GetComponent<Fanny5Pack>().ZavriInvoke();
                    Batuzek.GetComponent<Fanny5Pack>().dialogOkenko.SetActive(true);
                    Batuzek.GetComponent<Fanny5Pack>().dialogVevnitr.text = "Musím blíž ke dveřím abych je otevřela.";
                    Batuzek.GetComponent<Fanny5Pack>().Invoke("SchovejText", 3f);
                    Batuzek.GetComponent<Fanny5Pack>().JeInvoke = true;
                    A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                }

            }
        }

    }

    /// <summary>
    /// Only colliders tagged DvereNext change DvereCheck, and other triggers are ignored. On exit
    /// the flag is cleared, so moving away turns door clicks off again.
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
