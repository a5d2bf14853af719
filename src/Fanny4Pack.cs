/*
 * Keeps level 4's remark box, objective banner and progress flags, which the door scripts read and
 * set. UkazObjektiv shows the banner with its sound and hides it 8 seconds later. SchovejText
 * closes the remark box and drops its pending timer.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level 4's remarks, objective banner and flags, which Dvere4Kancl reads and sets.
/// </summary>
public class Fanny4Pack : MonoBehaviour
{
    public GameObject dialogOkenko;
    public Text dialogVevnitr;
    public bool JeInvoke;
    public GameObject ObjektivLevelu;
    public Text TextObjektivu;

    public bool techRoomOtevrena;
    public bool mamOpenVytah;
    public bool objektivUzBylHeleVytah;
    public bool objektivUzBylventASroubovak;

    public void UkazObjektiv()
    {
        ObjektivLevelu.SetActive(true);
        // Cancelling first restarts the 8-second count, so a timer left from an earlier call
        // cannot hide a banner that was shown again.
        CancelInvoke("SchovejObjektiv");
        Invoke("SchovejObjektiv", 8f);
        A0bjectsSoundManager.instance.PlaySound(A0bjectsSoundManager.instance.sound_objektiv);
    }
    public void SchovejObjektiv()
    {
        ObjektivLevelu.SetActive(false);
    }

    public void SchovejText()
    {
        // Clearing JeInvoke here means a later ZavriInvoke does nothing until the flag is set
        // again.
        JeInvoke = false;
        CancelInvoke("SchovejText");
        dialogOkenko.SetActive(false);
    }

    public void ZavriInvoke()
    {
        // This only cancels while JeInvoke is set.
        if (JeInvoke) { CancelInvoke("SchovejText"); }
    }
}
