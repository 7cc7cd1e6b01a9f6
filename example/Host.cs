// The engine's part, played on the stand-in in stubs/: builds the scenes the game scripts look up, runs
// Start and Update on every object, and sends drags and collisions. The example and the tests share it.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    // Calls the method on every script of the scene, as the engine calls Start and Update.
    public static void Send(string method)
    {
        foreach (var o in GameObject.scene.ToArray()) o.SendMessage(method);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Send("Update");
    }

    public static void Hold(KeyCode key)
    {
        Input.keys.Add(key);
        Frames(1);
        Input.keys.Clear();
    }

    static GameObject Ui(string name)
    {
        var o = new GameObject(name);
        o.AddComponent<RectTransform>();
        return o;
    }

    // Scene 1, the mode menu: a 1080-px camera, the three backgrounds, markers and cards, and the
    // strip (T, TD or tuodong) at x = 0.
    public static T Menu<T>() where T : MonoBehaviour, new()
    {
        GameObject.scene.Clear();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().pixelWidth = 1080;
        for (int i = 1; i <= 3; i++)
        {
            new GameObject("moshi" + i + "bg");
            new GameObject("san" + i);
            Ui("ms" + i);
        }
        var strip = Ui("strip");
        strip.transform.position = new Vector3(0, 300, 0);
        strip.AddComponent<AudioSource>();
        var script = strip.AddComponent<T>();
        Send("Start");
        return script;
    }

    // Grabs the strip at screen x 0, drags it to x (and 100 up), lets it arrive, releases and lets it settle.
    public static void Drag<T>(T strip, float x) where T : IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        strip.OnBeginDrag(new PointerEventData { position = new Vector2(0, 300) });
        var at = new PointerEventData { position = new Vector2(x, 400) };
        strip.OnDrag(at);
        Frames(100);
        strip.OnEndDrag(at);
        Frames(100);
    }

    // Which background and marker are active, and the three cards' scales.
    public static string Shown() =>
        string.Join(" ", GameObject.scene.Where(o => o.activeSelf && (o.name.StartsWith("moshi") || o.name.StartsWith("san"))).Select(o => o.name))
        + ", cards " + string.Join("/", Enumerable.Range(1, 3).Select(i => GameObject.Find("ms" + i).transform.localScale.x));

    // Game scene 3: the player, the turret turned 30 degrees, a target, a wall, an untagged rock, the
    // score texts and the HUD.
    public static fenshu Game()
    {
        GameObject.scene.Clear();
        new GameObject("zhujue").AddComponent<yidong>();
        new GameObject("paotai").AddComponent<paotai>().transform.rotation = Quaternion.AngleAxis(30, new Vector3(0, 0, 1));
        new GameObject("bazi") { tag = "bazi" }.AddComponent<Collider>();
        new GameObject("wall") { tag = "wall" }.AddComponent<Collider>();
        new GameObject("rock").AddComponent<Collider>();
        Ui("zuigao").AddComponent<Text>();
        Ui("defen").AddComponent<Text>();
        var hud = new GameObject("hud").AddComponent<fenshu>();
        Send("Start");
        return hud;
    }

    public static Rigidbody Fire()
    {
        var shot = new GameObject("zidan");
        var body = shot.AddComponent<Rigidbody>();
        shot.AddComponent<zidan>();
        shot.SendMessage("Start");
        return body;
    }

    public static void Hit(Rigidbody shot, string name) => shot.gameObject.SendMessage("OnTriggerEnter", GameObject.Find(name).GetComponent<Collider>());

    public static string Texts() => "defen " + GameObject.Find("defen").GetComponent<Text>().text + ", zuigao " + GameObject.Find("zuigao").GetComponent<Text>().text;
}
