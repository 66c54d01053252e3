// The engine's part: builds the play scene as the editor would, loads it and runs it.
using System;
using System.Linq;
using GameFramework.Input.Components;
using GameFramework.UI.Buttons.Components;
using UnityEngine;
using UnityEngine.UI;

// Scene() only builds the objects. Load adds them to Engine.Objects and sends Awake, and Start
// runs on the first Frame.
var scene = Program.Scene();
Engine.Load(scene);
var seen = scene;
// 1200 frames of 1/60 s make 20 seconds. Every 90th frame (each 1.5 s) holds Left down for that
// one frame only, because Frame clears Pressed at its end.
for (int frame = 1; frame <= 1200; frame++)
{
    if (frame % 90 == 0)
        Engine.Pressed.Add("Left");
    Engine.Frame(1f / 60);
    if (frame % 90 == 0)
        Log($"Attacking {scene[1].GetComponent<Animator>().GetBool("Attacking")}, saw playing {scene[1].GetComponent<AudioSource>().isPlaying}");
    // Comparing by reference against the previous frame's snapshot logs spawned clones and objects
    // that Destroy removed. seen starts as the scene itself, which Load put in Objects.
    foreach (var o in Engine.Objects.Except(seen))
        Log(o.name + " appears at " + o.transform.position);
    foreach (var o in seen.Except(Engine.Objects))
        Log(o.name + " goes from " + o.transform.position);
    seen = Engine.Objects.ToArray();
}
// With the argument Escape the Back object handles the key; otherwise the MenuButton (scene[4])
// has its click handler called directly, and one last frame runs either way.
if (args.Contains("Escape"))
    Engine.Pressed.Add(KeyCode.Escape);
else
    scene[4].GetComponent<Button>().onClick();
Engine.Frame(1f / 60);

static void Log(string text) => Console.WriteLine($"{Time.time:F2}s {text}");

public partial class Program
{
    // Hole, Player, AttackTrigger, Ads, MenuButton and Back; prefabs stay out.
    public static GameObject[] Scene()
    {
        var hole = With<Hole>("Hole");
        hole.GetComponent<Hole>().mole = new[] { With<Collider2D>("Mole"), With<Collider2D>("Human") };
        var player = With<AudioSource>("Player");
        player.transform.position = new Vector3(0, .5f, 0);
        player.AddComponent<Animator>();
        var trigger = With<AttackTrigger>("AttackTrigger");
        // The trigger's localPosition stays zero, so once it is parented its position is the
        // player's (0, 0.5, 0).
        trigger.transform.parent = player.transform;
        var attack = player.AddComponent<PlayerAttack>();
        attack.saw = new AudioClip();
        attack.attackTrigger = trigger.AddComponent<Collider2D>();
        var hit = trigger.GetComponent<AttackTrigger>();
        hit.probaParticle = new GameObject("ProbaParticle");
        hit.floatingTextMole = With<FloatingText>("FloatingTextMole");
        hit.floatingTextHuman = With<FloatingText>("FloatingTextHuman");
        var menu = With<Button>("MenuButton");
        menu.AddComponent<OnButtonClickLoadScene>().SceneName = "Menu";
        var back = new GameObject("Back");
        back.AddComponent<OnEscapeLoadScene>().SceneName = "Menu";
        // The order matters: the loop above reads scene[1] as Player and scene[4] as MenuButton,
        // and the tests read scene[3] as Ads.
        return new[] { hole, player, trigger, With<AdmobManagerTest>("Ads"), menu, back };
    }

    static GameObject With<T>(string name) where T : Component, new()
    {
        // The tag equals the name, so Mole and Human carry those tags.
        var gameObject = new GameObject(name) { tag = name };
        gameObject.AddComponent<T>();
        return gameObject;
    }
}
