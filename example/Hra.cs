using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Cinemachine;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The engine's part of a play: builds a level's scene as the level's scene would hold it, takes the
/// commands click, door, leave, wait and set, and tells what a player would see or hear change.
/// </summary>
public class Hra
{
    const float Snimek = 0.02f;

    /// <summary>Each level's scripts (0 the main menu's background) and the objects that they sit on.</summary>
    static readonly (string objekt, Type skript)[][] Levely =
    {
        new[] { ("Pozadi", typeof(PohybPozadi)) },
        new[] { ("ZoeyPostava", typeof(Dvere1Intro)), ("Batuzek", typeof(Fanny1Pack)), ("UiKlikani", typeof(UI1Intro)) },
        new[] { ("ZoeyPostava", typeof(Dvere2Zazemi)), ("Batuzek", typeof(Fanny2Pack)), ("UiKlikani", typeof(UI2Zazemi)), ("SwitchChars", typeof(CharacterSwitch)) },
        new[] { ("ZoeyPostava", typeof(Dvere3Lobby)), ("Batuzek", typeof(Fanny3Pack)), ("UiKlikani", typeof(UI3Lobby)), ("SwitchChars", typeof(CharacterSwitch)) },
        new[] { ("ZoeyPostava", typeof(Dvere4Kancl)), ("Batuzek", typeof(Fanny4Pack)), ("SwitchChars", typeof(CharacterSwitch)) },
        new[] { ("ZoeyPostava", typeof(Dvere5Lab)), ("Batuzek", typeof(Fanny5Pack)) },
    };

    /// <summary>
    /// What a level starts with shown: the starting rooms, the heroine, the menu and objective buttons,
    /// the inventory, what the scripts hide later, and the objects that hold scripts. Every other
    /// object that a reference names starts hidden.
    /// </summary>
    static readonly HashSet<string> Ukazane = new HashSet<string>
    {
        "Ichodba", "ZCHODBA", "LLOBBY", "KCHODBA", "LKOMORA", "ZoeyPostava", "MenuOpen", "ObjektivInfo", "InventarUI", "inventarik",
        "VytahOtevrenyWtf", "DvereVenSmolik", "VytahSvetloVenku", "videoKonzole", "P1jistky", "P2jistky", "FlashLight", "GlobalSvetlo",
        "NejakySkrinky", "branaVlobbicku", "Pozadi", "Batuzek", "SwitchChars", "SceneTma", "A0bjectsSoundManager", "Main Camera", "vcam",
    };

    /// <summary>References that name, under a name of their own, an object that the scene holds once.</summary>
    static readonly Dictionary<string, string> Jmena = new Dictionary<string, string>
    {
        ["ZoeyInput"] = "ZoeyPostava", ["ChipInput"] = "ChipPostava", ["GoSwichin"] = "SwitchChars", ["scenatma"] = "SceneTma",
        ["confiner"] = "vcam", ["confinerZ"] = "vcam", ["confinerL"] = "vcam",
        ["MenuTlac"] = "MenuOpen", ["ObjektivTlac"] = "ObjektivInfo", ["VidejkoPryc"] = "videoKonzole",
    };

    readonly Dictionary<string, Vector3> mista = new Dictionary<string, Vector3>();
    Collider2D dvere;

    public Hra(int level) => Postav(level);

    void Postav(int level)
    {
        Engine.Clear();
        mista.Clear();
        var skripty = Levely[level];
        if (level == 0)
            Objekt("Pozadi").AddComponent<RectTransform>();
        else
        {
            var kamera = Objekt("Main Camera");
            kamera.tag = "MainCamera";
            kamera.AddComponent<Camera>();
            var vcam = Objekt("vcam");
            vcam.AddComponent<CinemachineVirtualCamera>();
            vcam.AddComponent<CinemachineFramingTransposer>();
            vcam.AddComponent<CinemachineConfiner>();
            Objekt("A0bjectsSoundManager").AddComponent<AudioSource>();
            Objekt("ZoeyPostava").AddComponent<PlayerInput>();
            Objekt("ChipPostava").AddComponent<PlayerInput>().enabled = false;
            Objekt("dialogOkenko").AddComponent<Button>();
            skripty = skripty.Append(("A0bjectsSoundManager", typeof(A0bjectsSoundManager))).Append(("SceneTma", typeof(SceneTma))).ToArray();
        }
        foreach (var (objekt, skript) in skripty)
            Objekt(objekt).AddComponent(skript);

        // What the inspector holds: each empty reference of a script is the object of its name.
        foreach (var skript in Skripty())
            foreach (var pole in skript.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if ((pole.IsPublic || pole.IsDefined(typeof(SerializeField))) && typeof(UnityEngine.Object).IsAssignableFrom(pole.FieldType) && pole.GetValue(skript) == null)
                    pole.SetValue(skript, Odkaz(Jmena.GetValueOrDefault(pole.Name, pole.Name), pole.FieldType));
    }

    UnityEngine.Object Odkaz(string jmeno, Type typ)
    {
        if (typ == typeof(GameObject))
            return Objekt(jmeno);
        if (!typeof(Component).IsAssignableFrom(typ))
        {
            // A sound clip or a cursor texture, named after its field.
            var vec = (UnityEngine.Object)Activator.CreateInstance(typ);
            vec.name = jmeno;
            return vec;
        }
        var go = Objekt(jmeno);
        return go.GetComponent(typ) ?? go.AddComponent(typ);
    }

    IEnumerable<MonoBehaviour> Skripty() =>
        UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(true).Where(s => s.GetType().Assembly == typeof(Fanny1Pack).Assembly);

    /// <summary>The scene's object of that name, made (hidden unless a level starts with it shown) if the scene has none.</summary>
    public GameObject Objekt(string jmeno)
    {
        var go = Najdi(jmeno);
        if (go == null)
        {
            go = new GameObject(jmeno);
            go.SetActive(Ukazane.Contains(jmeno));
        }
        return go;
    }

    static GameObject Najdi(string jmeno) => UnityEngine.Object.FindObjectsOfType<GameObject>(true).FirstOrDefault(g => g.name == jmeno);

    /// <summary>
    /// The place of an object named by a click or a door. An object named for the first time gets a
    /// collider of its own at a place of its own (a new one is shown); once it is gone, its place is empty.
    /// </summary>
    Vector3 Misto(string jmeno)
    {
        if (!mista.TryGetValue(jmeno, out var misto))
        {
            var go = Najdi(jmeno) ?? new GameObject(jmeno);
            if (go.GetComponent<Collider2D>() == null)
                go.AddComponent<Collider2D>();
            mista[jmeno] = misto = go.transform.position = new Vector3((mista.Count + 1) * 10, 0, 0);
        }
        return misto;
    }

    /// <summary>Plays one command line and returns what a player would see or hear change.</summary>
    public List<string> Prikaz(string radek)
    {
        var slova = radek.Trim().Split(' ', 2);
        var jmeno = slova.Length > 1 ? slova[1].Trim() : "";
        switch (slova[0])
        {
            case "click":
                var misto = jmeno == "" ? new Vector3(-10, -10, 0) : Misto(jmeno);
                return Zmeny(() => Snimky(1, misto));
            case "door":
                Misto(jmeno);
                dvere = Najdi(jmeno).GetComponent<Collider2D>();
                dvere.gameObject.tag = "DvereNext";
                return Zmeny(() => Objekt("ZoeyPostava").SendMessage("OnTriggerEnter2D", dvere));
            case "leave" when dvere != null:
                return Zmeny(() => Objekt("ZoeyPostava").SendMessage("OnTriggerExit2D", dvere));
            case "wait":
                return Zmeny(() => Snimky((int)Math.Round(float.Parse(jmeno, CultureInfo.InvariantCulture) / Snimek), null));
            case "set":
                var mezera = jmeno.LastIndexOf(' ');
                return Zmeny(() => Nastav(jmeno.Substring(0, mezera), jmeno.Substring(mezera + 1)));
            default:
                return new List<string> { "? click NAME | click | door NAME | leave | wait SECONDS | set NAME VALUE" };
        }
    }

    void Snimky(int pocet, Vector3? klik)
    {
        var scena = SceneManager.GetActiveScene().name;
        for (var i = 0; i < pocet && SceneManager.GetActiveScene().name == scena; i++)
            Engine.Frame(Snimek, i == 0 ? klik : null);
    }

    /// <summary>What the inspector does: shows or hides the object (on, off), or sets the level scripts' public field.</summary>
    void Nastav(string jmeno, string hodnota)
    {
        if (hodnota == "on" || hodnota == "off")
            Objekt(jmeno).SetActive(hodnota == "on");
        else
            foreach (var skript in Skripty().Where(s => s.GetType().GetField(jmeno) != null))
            {
                var pole = skript.GetType().GetField(jmeno);
                pole.SetValue(skript, Convert.ChangeType(hodnota, pole.FieldType, CultureInfo.InvariantCulture));
            }
    }

    List<string> Zmeny(Action akce)
    {
        var zvuk = Najdi("A0bjectsSoundManager")?.GetComponent<AudioSource>();
        var zvuku = zvuk?.played.Count ?? 0;
        var pred = Stav();
        akce();
        var po = Stav();
        string Radek((string objekt, string co) k, string hodnota) => string.Join(" ", new[] { k.objekt, k.co, hodnota }.Where(s => s != ""));
        var zmeny = po.Where(p => pred.TryGetValue(p.Key, out var byla) && byla != p.Value).Select(p => Radek(p.Key, p.Value))
            .Concat(pred.Keys.Where(k => !po.ContainsKey(k) && (k.co == "" || po.ContainsKey((k.objekt, "")))).Select(k => Radek(k, "gone")))
            .Concat(zvuk?.played.Skip(zvuku).Select(c => "♪ " + c.name) ?? Enumerable.Empty<string>())
            .ToList();
        if (po[("scene", "")] != pred[("scene", "")])
            Postav(po[("scene", "")][0] - '0');
        return zmeny;
    }

    static Dictionary<(string objekt, string co), string> Stav()
    {
        string F(float f) => f.ToString(CultureInfo.InvariantCulture);
        var stav = new Dictionary<(string, string), string>
        {
            [("scene", "")] = SceneManager.GetActiveScene().name,
            [("cursor", "")] = Cursor.current?.name ?? "default",
        };
        foreach (var o in UnityEngine.Object.FindObjectsOfType<UnityEngine.Object>(true))
            switch (o)
            {
                case GameObject g:
                    stav[(g.name, "")] = g.activeSelf ? "shown" : "hidden";
                    stav[(g.name, "scale")] = g.transform.localScale.ToString();
                    break;
                case Text t: stav[(t.name, "text")] = $"\"{t.text}\""; break;
                case RectTransform r: stav[(r.name, "position")] = r.anchoredPosition.ToString(); break;
                case Light2D l: stav[(l.name, "light")] = $"{l.color}, intensity {F(l.intensity)}"; break;
                case Button b: stav[(b.name, "button")] = b.enabled ? "on" : "off"; break;
                case PlayerInput p: stav[(p.name, "control")] = p.enabled ? "on" : "off"; break;
                case VideoPlayer v: stav[(v.name, "video played")] = v.timesPlayed + "×"; break;
                case CinemachineVirtualCamera c: stav[("camera", "size")] = F(c.m_Lens.OrthographicSize); break;
                case CinemachineFramingTransposer f: stav[("camera", "ScreenY")] = F(f.m_ScreenY); break;
                case CinemachineConfiner c: stav[("camera", "confiner")] = c.m_BoundingShape2D?.name ?? "none"; break;
            }
        return stav;
    }
}
