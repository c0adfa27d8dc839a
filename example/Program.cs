// The host's part: builds the scene, then runs the loop from commands typed one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

var scene = new Scene();
// The button command calls these directly, with no step and no mouse press; "button cam2", for
// example, runs scene.view.Cum2.
var buttons = new Dictionary<string, Action>
{
    ["cam1"] = scene.view.Cum1, ["cam2"] = scene.view.Cum2, ["cam3"] = scene.view.Cum3, ["office"] = scene.view.ExitCum,
    ["look"] = scene.view.CmrLookSwitch, ["turn"] = scene.look.CmrLookSwitch, ["hide"] = scene.look.hideSwitch2,
    ["wind"] = scene.generator.windswc, ["open"] = scene.door.Open, ["close"] = scene.door.Close, ["restart"] = scene.restart.Restart,
};
Print();
string line;
// The loop also ends when Application.Quit has set Loop.quit during a step, for example after "key
// escape".
while (!Loop.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    // A null answer means the command acted, and the state is printed; a string is a message shown
    // instead of the state.
    string answer = Run(words);
    if (answer != null) Console.WriteLine(answer);
    else Print();
}

string Run(string[] words)
{
    // With a single word, arg is empty, so "press" alone reports "no object named ''".
    string arg = words.Length > 1 ? words[1] : "";
    switch (words[0])
    {
        // The invariant culture makes "0.5" parse the same everywhere. Loop.Run rounds to whole
        // 0.02 s steps, so "wait 1" runs 50 steps, and a number that fails to parse falls to the
        // default message.
        case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
            Loop.Run(seconds);
            return null;
        // The when applies to both patterns. "click" releases at once, so the target gets
        // OnMouseDown and OnMouseUp but never OnMouseDrag.
        case "press" or "click" when Scene.Find(arg) is GameObject target:
            Loop.Press(target);
            if (words[0] == "click") Loop.Release();
            return null;
        case "release":
            Loop.Release();
            return null;
        // The stub camera reads X and Y as world x and z for the ray it casts down.
        case "mouse" when words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y):
            Input.mousePosition = new Vector3(x, y, 0);
            return null;
        case "key" when arg == "escape":
            // The key counts for the step that follows, which runs at once.
            Loop.PressKey(KeyCode.Escape);
            Loop.Step();
            return null;
        case "button" when buttons.TryGetValue(arg, out var button):
            button();
            return null;
        // Reached only when the guarded case above found no object of that name.
        case "press" or "click":
            return $"no object named '{arg}'";
        case "button":
            return $"no button '{arg}'; buttons: {string.Join(", ", buttons.Keys)}";
        default:
            return $"unknown command '{string.Join(" ", words)}'; commands: wait S, press NAME, release, click NAME, mouse X Y, key escape, button NAME, quit";
    }
}

void Print()
{
    Console.WriteLine($"time {Loop.time:0.00}s  clock '{scene.clockText.text}'  killer '{scene.killer.text}'");
    // dynamic lets one line read the same member names off the four intruder types.
    foreach (dynamic i in new object[] { scene.boris, scene.gremlin, scene.fedya, scene.clown })
        Console.WriteLine($"  {i.gameObject.name}: point {i.currentPoint}  time {i.time:0.00}/{i.MoveTime} kill at {i.DoorTime}  defence {i.defTime:0.00}");
    Console.WriteLine($"  door open {scene.door.IsOpen} power {scene.door.IsPower}  generator {scene.generator.timetoloose:0.00}s slider {scene.slider.value}");
    // Any colour other than Color.green is printed as "red".
    Console.WriteLine($"  pot {scene.pot.transform.position} first {scene.plant.FirstPotPos} second {scene.plant.SecondPotPos} checkSafe {(scene.checkSafe.color.Equals(Color.green) ? "green" : "red")}");
    Console.WriteLine($"  view {scene.view.transform.position} {scene.view.transform.rotation}  light {scene.view.IsLight} spotlight {scene.spotlight.activeSelf}");
    var animators = new[] { scene.viewAnimator, scene.doorAnimator, scene.tabletAnimator };
    // Every animator parameter is printed as object.parameter=value.
    Console.WriteLine($"  animators: {string.Join(" ", animators.SelectMany(a => a.parameters.Select(p => $"{a.gameObject.name}.{p.Key}={p.Value}")))}");
    var shown = new[] { scene.winPanel, scene.defeatPanel, scene.canvas2, scene.canvas3, scene.go2dl, scene.go2dl2, scene.go2dl3, scene.laptopCanvas, scene.laptopCanvas2 };
    Console.WriteLine($"  shown: {string.Join(" ", shown.Where(o => o.activeSelf).Select(o => o.name))}");
    // Names of all objects whose AudioSource is playing.
    var sounds = Loop.objects.SelectMany(o => o.GetComponent<AudioSource>() is AudioSource s && s.isPlaying ? new[] { o.name } : new string[0]);
    Console.WriteLine($"  playing: {string.Join(" ", sounds)}");
}
