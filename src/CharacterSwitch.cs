using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Sits on SwitchChars. The level scripts read ZoeyAktivni and take clicks only while the heroine has
/// control; SwitchCharacter hands control to the other character.
/// </summary>
public class CharacterSwitch : MonoBehaviour
{
    public PlayerInput ZoeyInput;
    public PlayerInput ChipInput;

    public bool ZoeyAktivni = true;

    public void SwitchCharacter()
    {
        ZoeyAktivni = !ZoeyAktivni;
        ZoeyInput.enabled = ZoeyAktivni;
        ChipInput.enabled = !ZoeyAktivni;
    }
}
