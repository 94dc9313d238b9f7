// Host example: does Unity's part. Registers the prefab assets and scenes, loads the first scene,
// runs frames in real time and reads typed commands from standard input:
//   click <path>          send OnClick to the object (as NGUI's camera does)
//   press <path> / release <path>   send OnPress(true) / OnPress(false)
//   type <path> <text>    set the text of the UIInput at path
//   drag <path> > <path>  drag the first object and drop it on the second (OnDragStart, then OnDragEnd over it)
//   key <KeyCode>         press a key for one frame (e.g. key Escape)
//   draw <x,y> <x,y> ...  one stroke with the mouse: press at the first point, move through the others, release
//   wait <seconds>        let the frames run
//   tree                  print the visible hierarchy with label texts, [input values], checked toggles, <sprite fill>, <picture names> and =slider values
//   quit
// A path is the object names from a root, joined by '/', e.g. "UI Root/Camera/LoginWindow(Clone)/Window/Form/LoginButton".
// "Name#n" picks the n-th active child of that name, e.g. ".../Grid/DayButton(Clone)#2".
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Boot();
        BlockingCollection<string> commands = new BlockingCollection<string>();
        // Console.ReadLine blocks, so input is read on its own thread and queued. The frame loop
        // never stops to wait for the user.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Add(line);
            }
            // At the end of standard input a "quit" is queued, so the loop ends instead of running
            // frames forever.
            commands.Add("quit");
        }) { IsBackground = true }.Start();
        int shownErrors = 0;
        while (!StandIn.QuitCalled)
        {
            string line;
            // Waits at most one frame step for a command, so frames keep running in real time
            // while the user is idle. With a step of 0.05 s it waits up to 50 ms.
            if (commands.TryTake(out line, (int)(StandIn.FrameStep * 1000)))
            {
                if (line.Trim() == "quit")
                {
                    break;
                }
                try
                {
                    Console.WriteLine(Run(line));
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
                {
                    // a mistyped or missing argument (a number, a key name, a point, a "#n" index): say so and read on
                    Console.WriteLine("bad command: " + line.Trim() + " (" + e.Message + ")");
                }
            }
            // A frame runs after every command as well as after every timeout.
            StandIn.Frame();
            // Errors is read from where the last pass stopped, so each error is printed once.
            for (; shownErrors < StandIn.Errors.Count; shownErrors++)
            {
                Console.WriteLine("error: " + StandIn.Errors[shownErrors]);
            }
        }
        // The loop ends either on "quit" or when game code called Application.Quit.
        Console.WriteLine(StandIn.QuitCalled ? "Application.Quit" : "bye");
    }

    /// <summary>Registers prefabs and scenes and loads the first scene, as the player does at start.</summary>
    public static void Boot()
    {
        GamePrefabs.RegisterAll();
        GameScenes.RegisterAll();
        Application.LoadLevel(GameScenes.First);
        // One frame runs before the first command is read.
        StandIn.Frame();
    }

    public static string Run(string line)
    {
        // Split at the first space only, so a path or a typed text keeps its own spaces.
        string[] parts = line.Trim().Split(new[] { ' ' }, 2);
        string arg = parts.Length > 1 ? parts[1] : "";
        switch (parts[0])
        {
            case "":
                return "";
            case "tree":
                return Tree();
            case "wait":
                // The seconds are turned into whole frames, truncated. "wait 1" at a 0.05 s step
                // runs 20 frames, and a wait shorter than one step runs none.
                StandIn.Frames((int)(float.Parse(arg) / StandIn.FrameStep));
                return "ok";
            case "key":
                // Key names ignore case, so "key escape" works. An unknown name throws
                // ArgumentException, which is reported as a bad command.
                StandIn.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                return "ok";
            case "draw":
                List<Vector2> points = new List<Vector2>();
                foreach (string point in arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] xy = point.Split(',');
                    // A point without a comma throws IndexOutOfRangeException, which is reported
                    // as a bad command.
                    points.Add(new Vector2(float.Parse(xy[0]), float.Parse(xy[1])));
                }
                Draw(points.ToArray());
                return "ok";
            case "type":
                // The text is what follows the last space, so the path may hold spaces but the
                // text cannot. With no space the whole argument is the path and the value is set
                // to "".
                int space = arg.LastIndexOf(' ');
                GameObject field = Find(space < 0 ? arg : arg.Substring(0, space));
                // Searched in children as well, so the path may name the field's parent.
                UIInput input = field == null ? null : field.GetComponentInChildren<UIInput>();
                if (input == null)
                {
                    return "no input at " + arg;
                }
                input.value = space < 0 ? "" : arg.Substring(space + 1);
                return "ok";
            case "drag":
                // The separator is " > " with both spaces.
                string[] ends = arg.Split(new[] { " > " }, 2, StringSplitOptions.None);
                GameObject item = Find(ends[0]);
                GameObject drop = ends.Length > 1 ? Find(ends[1]) : null;
                if (item == null || drop == null)
                {
                    return "not found: " + arg;
                }
                item.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
                // The drop object is hovered only between OnDragStart and OnDragEnd, so the drag
                // end sees it as the drop target. Afterwards nothing is left hovered.
                UICamera.hoveredObject = drop;
                item.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
                UICamera.hoveredObject = null;
                return "ok";
            case "click":
            case "press":
            case "release":
                GameObject target = Find(arg);
                if (target == null)
                {
                    return "not found: " + arg;
                }
                // Counted before sending, so only a URL opened by this command is reported, and
                // only the first such one.
                int opened = StandIn.OpenedUrls.Count;
                if (parts[0] == "click")
                {
                    target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    target.SendMessage("OnPress", parts[0] == "press", SendMessageOptions.DontRequireReceiver);
                }
                // Application.OpenURL has no browser here: say which page would open.
                return StandIn.OpenedUrls.Count > opened ? "ok, opened " + StandIn.OpenedUrls[opened] : "ok";
            default:
                return "commands: click, press, release <path>; type <path> <text>; drag <path> > <path>; key <KeyCode>; draw <x,y> <x,y> ...; wait <seconds>; tree; quit";
        }
    }

    /// <summary>One mouse stroke in screen pixels, a frame a point: pressed at the first, held through the rest, then released.</summary>
    public static void Draw(params Vector2[] points)
    {
        for (int i = 0; i < points.Length; i++)
        {
            Input.mousePosition = points[i];
            // The button goes down on the first point's frame only and stays held until the
            // release frame. With no points only a release frame runs.
            Input.mouseDown[0] = i == 0;
            Input.mouseHeld[0] = true;
            StandIn.Frame();
        }
        Input.mouseHeld[0] = false;
        StandIn.Frame();
    }

    /// <summary>The active object at a path of names from a root.</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        foreach (GameObject root in StandIn.Roots())
        {
            // Roots with the same name are tried in turn until one holds the whole path.
            if (root.name != names[0] || !root.activeInHierarchy)
            {
                continue;
            }
            Transform at = root.transform;
            for (int i = 1; i < names.Length && at != null; i++)
            {
                // "Name#n": the n-th active child of that name (items of a list share their name)
                int hash = names[i].LastIndexOf('#');
                // "#n" counts from 1, and "#0" also takes the first match. A '#' at position 0 is
                // part of the name. Text after '#' that is not a number throws FormatException.
                int nth = hash > 0 ? int.Parse(names[i].Substring(hash + 1)) : 0;
                string name = hash > 0 ? names[i].Substring(0, hash) : names[i];
                Transform next = null;
                foreach (Transform child in at)
                {
                    if (child.name == name && child.gameObject.activeInHierarchy && (nth == 0 || --nth == 0))
                    {
                        next = child;
                        // Without "#n" the loop does not break, so the last active child of that
                        // name wins.
                        if (hash > 0) break;
                    }
                }
                at = next;
            }
            if (at != null)
            {
                return at.gameObject;
            }
        }
        return null;
    }

    /// <summary>The text stand-in for the renderer: active objects with their label and input texts.</summary>
    public static string Tree()
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject root in StandIn.Roots())
        {
            Print(root.transform, 0, text);
        }
        return text.ToString();
    }

    static void Print(Transform node, int depth, StringBuilder text)
    {
        UIPanel panel = node.GetComponent<UIPanel>();
        // Inactive objects, objects scaled to zero and panels with alpha 0 are left out together
        // with their whole subtree.
        if (!node.gameObject.activeInHierarchy || node.localScale == Vector3.zero || (panel != null && panel.alpha == 0))
        {
            return;
        }
        text.Append(' ', depth * 2).Append(node.name);
        UILabel label = node.GetComponent<UILabel>();
        if (label != null && !string.IsNullOrEmpty(label.text))
        {
            text.Append(" \"").Append(label.text).Append('"');
        }
        UIInput input = node.GetComponent<UIInput>();
        if (input != null)
        {
            text.Append(" [").Append(input.value).Append(']');
        }
        UISprite sprite = node.GetComponent<UISprite>();
        // A sprite is listed if it has a name or is filled below 1. "0.##" prints 0.333 as 0.33.
        if (sprite != null && (!string.IsNullOrEmpty(sprite.spriteName) || sprite.fillAmount < 1f))
        {
            text.Append(" <").Append(sprite.spriteName).Append(sprite.fillAmount < 1f ? " " + sprite.fillAmount.ToString("0.##") : "").Append('>');
        }
        UITexture texture = node.GetComponent<UITexture>();
        UI2DSprite sprite2D = node.GetComponent<UI2DSprite>();
        // A UITexture's texture wins over a UI2DSprite on the same node.
        UnityEngine.Object picture = texture != null ? (UnityEngine.Object)texture.mainTexture : sprite2D != null ? sprite2D.sprite2D : null;
        if (picture != null)
        {
            text.Append(" <").Append(picture.name).Append('>');
        }
        if (sprite2D != null && sprite2D.type == UIBasicSprite.Type.Filled)
        {
            text.Append(" <").Append(sprite2D.fillAmount.ToString("0.##")).Append('>');
        }
        UISlider slider = node.GetComponent<UISlider>();
        if (slider != null)
        {
            text.Append(" =").Append(slider.value.ToString("0.##"));
        }
        UIToggle toggle = node.GetComponent<UIToggle>();
        if (toggle != null && toggle.value)
        {
            text.Append(" (checked)");
        }
        text.AppendLine();
        foreach (Transform child in node)
        {
            Print(child, depth + 1, text);
        }
    }
}
