// The example start: plays the engine's part (Host) for the game scripts and prints a line for each job
// of shared/jobs.md.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

// Scene() prints "none" while SceneManager.loaded still holds -1, its value before any scene has
// been asked for.
string Scene() => SceneManager.loaded < 0 ? "none" : SceneManager.loaded.ToString();
string Clicks(MonoBehaviour strip) => "clicks " + strip.GetComponent<AudioSource>().plays;
// The cast to int after rounding drops small float remainders and keeps a -0 from printing.
string Slot(MonoBehaviour strip) => $"x {(int)MathF.Round(strip.transform.position.x)}, y {strip.transform.position.y:0}";
string Shot(Rigidbody shot) => $"velocity ({shot.velocity.x:0}, {shot.velocity.y:0}), "
    + (GameObject.scene.Contains(shot.gameObject) ? "shot still flying" : "shot destroyed");

// Each Host.Drag grabs at screen x 0 wherever the strip sits, so the three drags follow one
// another from whatever slot the last one left.
var td = Host.Menu<TD>();
Host.Drag(td, -800);
Console.Write($"1 TD drag: grabbed at y 300, released at -800 -> {Slot(td)}; {Host.Shown()}; ");
Host.Drag(td, 400);
Console.Write($"released at 400 -> {Slot(td)}; ");
Host.Drag(td, -1700);
Console.WriteLine($"released at -1700 -> {Slot(td)}; {Host.Shown()}");

// Host.Menu clears the scene and builds a new strip, so the tap starts from x 0.
td = Host.Menu<TD>();
td.dianji(2);
Host.Frames(100);
Console.Write($"2 TD tap card 2: {Slot(td)}; {Host.Shown()}; scene asked {Scene()}, {Clicks(td)}; ");
td.dianji(2);
Console.WriteLine($"tapped again: scene asked {Scene()}, {Clicks(td)}");

Host.Menu<TD>();
Host.Hold(KeyCode.Escape);
Console.WriteLine($"3 TD Escape held: scene asked {Scene()}");

// The earlier runs left loaded set, so it goes back to -1 to show whether this run asks for a
// scene at all.
SceneManager.loaded = -1;
var tuo = Host.Menu<tuodong>();
Host.Drag(tuo, -900);
Console.WriteLine($"4 tuodong drag: released at -900 -> {Slot(tuo)}; {Host.Shown()}");

tuo = Host.Menu<tuodong>();
tuo.dianji(1);
Host.Frames(100);
Console.Write($"5 tuodong tap card 1: {Slot(tuo)}; {Host.Shown()}; scene asked {Scene()}, {Clicks(tuo)}; ");
tuo.dianji(1);
Console.WriteLine($"tapped again: scene asked {Scene()}, {Clicks(tuo)}");

// Application.platform still has its default, LinuxPlayer, here, so the first Escape runs off
// Android.
SceneManager.loaded = -1;
Host.Menu<tuodong>();
Host.Hold(KeyCode.Escape);
Console.Write($"6 tuodong Back on {Application.platform}: scene asked {Scene()}; ");
Application.platform = RuntimePlatform.Android;
Host.Hold(KeyCode.Escape);
Console.WriteLine($"on {Application.platform}: scene asked {Scene()}");

// Host.Game sends Start, and one Update frame runs before the texts are read.
var hud = Host.Game();
Host.Frames(1);
Console.WriteLine($"7 fenshu Start: ad game id {Advertisement.gameId}; {Host.Texts()}");

// The shot's object joins the scene through its constructor, and Fire sends its Start directly.
var shot = Host.Fire();
Console.WriteLine($"10 shot fired from the turret turned 30 degrees: {Shot(shot)}");
// Hit sends OnTriggerEnter to the shot's scripts with the named object's Collider.
Host.Hit(shot, "rock");
Console.Write($"12 shot hits an untagged rock: {Shot(shot)}; ");
Host.Hit(shot, "wall");
Host.Frames(1);
Console.WriteLine($"then the wall: {Shot(shot)}, {Host.Texts()}");

shot = Host.Fire();
Host.Hit(shot, "bazi");
Host.Frames(1);
Console.WriteLine($"11 shot hits the target: {Shot(shot)}, {Host.Texts()}, saved best {PlayerPrefs.GetInt("zuigaof")}");

hud.chongxinkaishi();
Console.WriteLine($"8 restart: scene asked {Scene()}");

// PlayerPrefs is static and Game clears only the scene, so the saved best carries into the new
// round.
hud = Host.Game();
Host.Frames(1);
Console.WriteLine($"13 new round: {Host.Texts()}");

// Advertisement.IsReady returns the static ready flag, which the example never sets.
hud.fanhui();
Console.WriteLine($"9 back: ad ready {Advertisement.IsReady()}, ads shown {Advertisement.shows}, scene asked {Scene()}");
