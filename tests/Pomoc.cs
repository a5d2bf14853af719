using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the levels through the example's own scene (Hra) and reads what a player would see.</summary>
static class Pomoc
{
    /// <summary>Plays the commands and returns what they printed.</summary>
    public static List<string> Hraj(this Hra hra, params string[] prikazy) => prikazy.SelectMany(hra.Prikaz).ToList();

    /// <summary>Steps to the door and clicks it.</summary>
    public static List<string> Projdi(this Hra hra, string dvere) => hra.Hraj("door " + dvere, "click " + dvere);

    /// <summary>The bubble's text while it shows, else null.</summary>
    public static string Bublina(this Hra hra) =>
        hra.Objekt("dialogOkenko").activeSelf ? hra.Objekt("dialogVevnitr").GetComponent<Text>().text : null;

    public static string Objektiv(this Hra hra) => hra.Objekt("TextObjektivu").GetComponent<Text>().text;

    public static bool Vidim(this Hra hra, string jmeno) => hra.Objekt(jmeno).activeSelf;

    /// <summary>Those of the rooms that are shown.</summary>
    public static string Mistnost(this Hra hra, string[] mistnosti) => string.Join(",", mistnosti.Where(hra.Vidim));

    /// <summary>The camera's size, ScreenY and confiner shape.</summary>
    public static (float, float, string) Kamera(this Hra hra)
    {
        var vcam = hra.Objekt("vcam");
        return (vcam.GetComponent<CinemachineVirtualCamera>().m_Lens.OrthographicSize,
            vcam.GetComponent<CinemachineFramingTransposer>().m_ScreenY,
            vcam.GetComponent<CinemachineConfiner>().m_BoundingShape2D.name);
    }

    public static T Skript<T>(this Hra hra) => hra.Objekt("Batuzek").GetComponent<T>();
}
