/*
 * Handles clicks that move between views near doors. When the mouse is pressed and UiKlikani is
 * hidden, the collider under the cursor picks a branch. That branch toggles the view objects,
 * resizes the virtual camera and swaps the confiner's bounding shape. Named door clicks act only
 * while DvereCheck is true, which the trigger callbacks keep in step with overlap of a
 * DvereNext-tagged object. The elevator branch reads and writes the Fanny1Pack on Batuzek and
 * reuses its timed dialog pattern.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;

public class Dvere1Intro : MonoBehaviour
{
    public SceneTma scenatma;

    /// <summary>
    /// Bounding shapes for the confiner, one per area; the active one limits where the camera can
    /// move.
    /// </summary>
    public PolygonCollider2D Vytahcm;
    public PolygonCollider2D Chodbacm;
    public PolygonCollider2D Pokojcm;

    public CinemachineConfiner confiner;
    public CinemachineVirtualCamera vcam;

    [SerializeField] GameObject Ivytah;
    [SerializeField] GameObject Ichodba;
    [SerializeField] GameObject Ipokoj;
    [SerializeField] GameObject Batuzek;

    public AudioSource audioDataDvere;

    public AudioClip DvereOpen;

    /// <summary>
    /// The named door branches need this true, the DvereNext hint needs it false, and the
    /// IDNextZazemi check ignores it.
    /// </summary>
    public bool DvereCheck = false;
    public GameObject UiKlikani;

    private void Update()
    {
        // While UiKlikani is active, world clicks are ignored here, so the menu and console
        // screens opened by Fanny1Pack block door navigation.
        if (!UiKlikani.activeSelf)
        {
            if (Input.GetMouseButtonDown(0))
            {

                Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                // A zero-length ray acts as a point query: it returns the one collider under the
                // cursor, or none.
                RaycastHit2D hit = Physics2D.Raycast(new Vector2(worldPoint.x, worldPoint.y), Vector2.zero);

                if (hit.collider != null)
                {
                    Debug.Log(hit.collider.gameObject.name);
                    // The checks below form one else-if chain, so at most one transition runs per
                    // click.
                    if (DvereCheck && hit.collider.name.Equals("IDpokoj"))
                    {
                        Ipokoj.gameObject.SetActive(true);
                        Ichodba.gameObject.SetActive(false);


                        // The room uses size 6 and the corridor 6.5; the confiner must change
                        // together with the visible view, or the camera stays clamped to the old
                        // area.
                        vcam.m_Lens.OrthographicSize = 6;
                        confiner.m_BoundingShape2D = Pokojcm;

                         A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);

                    }
                    else if (DvereCheck && hit.collider.name.Equals("IDchodbap"))
                    {
                        Ipokoj.gameObject.SetActive(false);
                        Ichodba.gameObject.SetActive(true);

                        vcam.m_Lens.OrthographicSize = 6.5f;
                        confiner.m_BoundingShape2D = Chodbacm;

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_DvereOpen);
                    }

                    else if (DvereCheck && hit.collider.name.Equals("IDvytah"))
                    {
                        // Entry depends on DvereProzkoumany, which Fanny1Pack sets on the
                        // CHDvereVen click; before that, this click only shows a refusal and marks
                        // VytahProzkouman.
                        if (Batuzek.GetComponent<Fanny1Pack>().DvereProzkoumany)
                        {
                            Ivytah.gameObject.SetActive(true);
                            Ichodba.gameObject.SetActive(false);

                            // ScreenY changes only in the two elevator branches, 0.7 going in and
                            // 0.6 coming back; room and corridor switches keep the last value.
                            vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.7f;
                            vcam.m_Lens.OrthographicSize = 6;
                            confiner.m_BoundingShape2D = Vytahcm;
                                                        
                            // Same dialog pattern as Fanny1Pack: cancel its pending hide, show the
                            // text, schedule SchovejText on that component (5 s here), and raise
                            // JeInvoke so the next dialog cancels this timer.
                            Batuzek.GetComponent<Fanny1Pack>().ZavriInvoke();
                            Batuzek.GetComponent<Fanny1Pack>().dialogOkenko.SetActive(true);
                            Batuzek.GetComponent<Fanny1Pack>().dialogVevnitr.text = "Výtah se sám otevřel? Nebo, jsem ho možná něčím otevřela já? Možná bude i fungovat.";
                            Batuzek.GetComponent<Fanny1Pack>().Invoke("SchovejText", 5f);
                            Batuzek.GetComponent<Fanny1Pack>().JeInvoke = true;

                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_VytahEnter);
                        }

                        else if (!Batuzek.GetComponent<Fanny1Pack>().DvereProzkoumany)
                        {
                            Batuzek.GetComponent<Fanny1Pack>().ZavriInvoke();
                            Batuzek.GetComponent<Fanny1Pack>().dialogOkenko.SetActive(true);
                            Batuzek.GetComponent<Fanny1Pack>().dialogVevnitr.text = "Zavřený a nefunkční. Škoda.";
                            Batuzek.GetComponent<Fanny1Pack>().Invoke("SchovejText", 3f);
                            Batuzek.GetComponent<Fanny1Pack>().JeInvoke = true;
                            Batuzek.GetComponent<Fanny1Pack>().VytahProzkouman = true;

                            A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                        }

                    }

                    else if (!DvereCheck && hit.collider.gameObject.CompareTag("DvereNext"))
                    {
                        Batuzek.GetComponent<Fanny1Pack>().ZavriInvoke();
                        Batuzek.GetComponent<Fanny1Pack>().dialogOkenko.SetActive(true);
                        Batuzek.GetComponent<Fanny1Pack>().dialogVevnitr.text = "Musím blíž ke dveřím abych je otevřela.";
                        Batuzek.GetComponent<Fanny1Pack>().Invoke("SchovejText", 3f);
                        Batuzek.GetComponent<Fanny1Pack>().JeInvoke = true;

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    else if (DvereCheck && hit.collider.name.Equals("IDCHvytah"))
                    {
                        Ivytah.gameObject.SetActive(false);
                        Ichodba.gameObject.SetActive(true);

                        vcam.GetCinemachineComponent<CinemachineFramingTransposer>().m_ScreenY = 0.6f;
                        vcam.m_Lens.OrthographicSize = 6;
                        confiner.m_BoundingShape2D = Chodbacm;

                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_VytahEnter);
                    }

                    //Další scéna//
                    if (hit.collider.name.Equals("IDNextZazemi"))
                    {
                        
                        // A separate if outside the chain, so an IDNextZazemi click starts the
                        // scene transition whether or not DvereCheck is set.
                        scenatma.TransitionToScene("2Zazemi");
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_VytahEnter);
                    }

                }

            }
        }


    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("DvereNext"))
        {
            DvereCheck = true;
            Debug.Log("DVEŘE TRUE");
        }
    }

    /// <summary>
    /// Clearing on exit makes door clicks stop working as soon as the overlap ends.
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
