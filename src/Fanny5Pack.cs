/*
 * Drives the level's speech bubble, objective panel and pause menu from mouse clicks on scene
 * objects. Start queues the intro line and the objective panel. Update hit-tests each left click
 * and, by collider name, shows a line of text, opens the menu or starts the ASI dialog. All timed
 * text shares one pending SchovejText call guarded by JeInvoke, which Dvere5Lab also sets, and
 * each new line cancels the old hide before scheduling its own. While UiKlikani is active, Update
 * ignores clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Fanny5Pack : MonoBehaviour
{
    public GameObject dialogOkenko;
    public Text dialogVevnitr;
    public Text jmenoVevnitr;
    /// <summary>
    /// True while a SchovejText call is scheduled. ZavriInvoke reads it to decide whether to cancel
    /// that call, and SchovejText clears it.
    /// </summary>
    public bool JeInvoke;
    public GameObject ObjektivLevelu;
    public Text TextObjektivu;

    public GameObject Batuzek;
    public GameObject ZoeyPostava;
    public GameObject zoey;

    public GameObject MenuTlac;
    public GameObject Menicko;
    public GameObject ObjektivTlac;
    /// <summary>
    /// Active while the menu or the ASI dialog owns input. Update handles no clicks while it is
    /// active, and nothing in this class deactivates it.
    /// </summary>
    public GameObject UiKlikani;

    /// <summary>
    /// Set when the ASI collider is clicked and never cleared in this class.
    /// </summary>
    public bool asiDialog;

    private void Start()
    {
        // The objective panel appears at 1 s and the intro line at 1.4 s. Because of its 8 s hide
        // timer, the panel then stays up until about 9 s.
        Invoke("UvodDoLabu", 1.4f);
        Invoke("UkazObjektiv", 1f);
        TextObjektivu.text = "???";
    }

    private void Update()
    {
        if(!UiKlikani.activeSelf) 
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector2 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                RaycastHit2D rh2d = Physics2D.Raycast(new Vector2(wp.x, wp.y), Vector2.zero);
                
                if (rh2d.collider != null)
                {
                    Debug.Log(rh2d.collider.gameObject.name);

                    // These checks are separate ifs rather than an else-if chain, but a collider
                    // has one name, so one click matches at most one of them.
                    if (rh2d.collider.name.Equals("MenuOpen"))
                    {
                        UiKlikani.SetActive(true);
                        MenuTlac.SetActive(false);
                        Menicko.SetActive(true);
                        ObjektivTlac.SetActive(false);
                        // Hides the objective and the dialog at once so neither stays drawn over
                        // the menu. SchovejText also cancels any pending timed hide.
                        SchovejObjektiv();
                        SchovejText();
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_menu);
                    }

                    if (rh2d.collider.name.Equals("ObjektivInfo"))
                    {
                        UkazObjektiv();
                    }

                    if (rh2d.collider.name.Equals("◈ Cip_Postava"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Docela doufám, že se ven dostanu co nejdřív. Nemám tady z toho dobrý pocit.";
                        // Order matters here: ZavriInvoke cancels the previous line's hide before
                        // the new 5 s hide is scheduled. For example, a line shown at t=0 would
                        // hide at t=5. A second line at t=3 cancels that hide and disappears at
                        // t=8, instead of 2 s after it appeared.
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlayTwoSounds(A0bjectsSoundManager.instance.sound_dialogBubble, A0bjectsSoundManager.instance.sound_KocourMeow);
                    }

                    if (rh2d.collider.name.Equals("ASI"))
                    {
                        // The ASI line has no timed hide: the pending hide is cancelled and none
                        // is scheduled, so the panel stays open. Removing the panel's Button
                        // component stops the panel from acting as a button, and Destroy takes
                        // effect at the end of the frame.
                        ZavriInvoke();
                        asiDialog = true;
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = " ... ";
                        UiKlikani.SetActive(true);
                        Debug.Log("ASI zmáčkin.");
                        MenuTlac.SetActive(false);
                        ObjektivTlac.SetActive(false);
                        SchovejObjektiv();
                        Destroy(dialogOkenko.GetComponent<Button>());
                    }


                    if (rh2d.collider.name.Equals("Morfeus"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Projekt Morfeus, podle řeckého boha snů. Hmm. Trochu klišé.";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    if (rh2d.collider.name.Equals("Mozky"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "To jsou ... mozky? Ale, proč ... ";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    if (rh2d.collider.name.Equals("Telo"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Vevnitř něco plave ... ";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    if (rh2d.collider.name.Equals("Obrazovky"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Tohle všechno muselo mít kdysi velkou hodnotu. Ono by mělo asi i dneska, přestože to je třikrát starší jak já.";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }

                    if (rh2d.collider.name.Equals("Servery"))
                    {
                        dialogOkenko.SetActive(true);
                        dialogVevnitr.text = "Tohle vypadá na servery.";
                        ZavriInvoke();
                        Invoke("SchovejText", 5f);
                        JeInvoke = true;
                        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
                    }
                    
                }
            }
        }
    }

    /// <summary>
    /// Invoked from Start. It uses the same show, cancel and schedule pattern as the click lines,
    /// with a 5 s hide.
    /// </summary>
    void UvodDoLabu()
    {
        dialogOkenko.SetActive(true);
        dialogVevnitr.text = " Tohle nevypadá jako ... východ.";
        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_dialogBubble);
        ZavriInvoke();
        Invoke("SchovejText", 5f);
        JeInvoke = true;
    }

    public void UkazObjektiv()
    {
        ObjektivLevelu.SetActive(true);
        // The panel hides 8 s later; calling this again drops the earlier pending hide.
        CancelInvoke("SchovejObjektiv");
        Invoke("SchovejObjektiv", 8f);
        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_objektiv);
    }
    public void SchovejObjektiv()
    {
        ObjektivLevelu.SetActive(false);
    }


    /// <summary>
    /// Runs either from the scheduled invoke or from a direct call, as when the menu opens. Its
    /// CancelInvoke drops any other pending SchovejText, so a leftover timer cannot later hide a
    /// newer line.
    /// </summary>
    public void SchovejText()
    {
        JeInvoke = false;
        CancelInvoke("SchovejText");
        dialogOkenko.SetActive(false);
    }

    /// <summary>
    /// Cancels the pending hide only when JeInvoke is true. Each caller then schedules its own hide
    /// and sets JeInvoke again.
    /// </summary>
    public void ZavriInvoke()
    {
        if (JeInvoke) { CancelInvoke("SchovejText"); }
    }
}
