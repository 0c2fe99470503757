// The host example: it does the engine's part for the game. It makes the scene through the game's
// start class GameStart (or, given a class name, only a root GameObject "GameRoot" carrying that
// MonoBehaviour), then reads commands from standard input, one a line, and runs one frame after each:
//   click PATH        pointer down, up and click at that object (a Button, a Toggle, a pointer handler)
//   type PATH|TEXT    types TEXT into the InputField there (onValueChanged, then onEndEdit); without a '|'
//                     the line is "type PATH TEXT" and the first space ends the PATH
//   frames N          runs N frames
//   dump PATH         prints the active objects under PATH with their Text/InputField/Toggle/Slider/Dropdown/Image
//                     (the k-th of several children with one name as Name[k])
//   down PATH         pointer down at that object, held until "up" (frames run meanwhile)
//   move DX DY        while held: the pointer moves to DX DY screen points from where it went down (OnBeginDrag
//                     at the first move, OnDrag)
//   up                the held pointer goes up (OnEndDrag after a drag, OnPointerUp; OnPointerClick if it never moved)
//   focus false|true  the application goes to the background (OnApplicationFocus(false), OnApplicationPause(true))
//                     or comes back (OnApplicationPause(false), OnApplicationFocus(true))
//   select PATH N     picks the Dropdown's option N there, as a player's tap does (onValueChanged if it changes)
//   wait SECONDS      lets that much real time pass with no frames run, as while the game is in the background
//   quit
// PATH is GameObject names joined by '/', the first naming a root (GameRoot/..., UIRoot/...); it is the rest of
// the line, spaces and all. "Name[k]" names the k-th (from 0) child of that name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            GameStart.Create();
        }
        else if (!MakeScene(args[0]))
        {
            return 2;
        }
        Engine.Step();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "quit")
            {
                break;
            }
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("[Exception] " + e);
            }
            Engine.Step();
        }
        return 0;
    }

    /// <summary>The root GameObject "GameRoot" carrying the game's MonoBehaviour of that name.</summary>
    private static bool MakeScene(string className)
    {
        Type start = null;
        foreach (Type t in Assembly.Load("Game").GetTypes())
        {
            if ((t.Name == className || t.FullName == className) && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract)
            {
                start = t;
            }
        }
        if (start == null)
        {
            Console.Error.WriteLine("no MonoBehaviour named " + className + " in the game");
            return false;
        }
        new GameObject("GameRoot").AddComponent(start);
        return true;
    }

    private static GameObject s_held;
    private static PointerEventData s_press;

    private static void Run(string[] words)
    {
        int choice = 0;
        string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        string text = string.Empty;
        if (words[0] == "type")
        {
            int split = arg.IndexOf('|') >= 0 ? arg.IndexOf('|') : arg.IndexOf(' ');
            if (split >= 0)
            {
                text = arg.Substring(split + 1);
                arg = arg.Substring(0, split).TrimEnd();
            }
        }
        if (words[0] == "focus")
        {
            Engine.Focus(arg == "true");
            return;
        }
        if (words[0] == "wait")
        {
            double seconds;
            if (!double.TryParse(arg, out seconds))
            {
                Console.WriteLine("wait needs a number of seconds");
                return;
            }
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(seconds));
            return;
        }
        if (words[0] == "select")
        {
            int space = arg.LastIndexOf(' ');
            if (space < 0 || !int.TryParse(arg.Substring(space + 1), out choice))
            {
                Console.WriteLine("select needs PATH N");
                return;
            }
            arg = arg.Substring(0, space).TrimEnd();
        }
        if (words[0] == "move" || words[0] == "up")
        {
            if (s_held == null)
            {
                Console.WriteLine("no pointer is down");
            }
            else if (words[0] == "move")
            {
                Move(arg);
            }
            else
            {
                Up();
            }
            return;
        }
        if (words[0] == "frames")
        {
            int n;
            if (!int.TryParse(arg, out n))
            {
                Console.WriteLine("frames needs a number");
                return;
            }
            for (int i = 0; i < n; i++)
            {
                Engine.Step();
            }
            return;
        }
        if (words[0] != "click" && words[0] != "type" && words[0] != "dump" && words[0] != "down" && words[0] != "select")
        {
            Console.WriteLine("unknown command " + words[0]);
            return;
        }
        GameObject go = Find(arg);
        if (go == null)
        {
            Console.WriteLine("no object at " + arg);
        }
        else if (words[0] == "click")
        {
            Click(go);
        }
        else if (words[0] == "type")
        {
            TypeText(go, text);
        }
        else if (words[0] == "down")
        {
            Down(go);
        }
        else if (words[0] == "select")
        {
            Select(go, choice);
        }
        else
        {
            Dump(go.transform, arg);
        }
    }

    /// <summary>The GameObject at that path, or null (nothing is made for a missing name).</summary>
    private static GameObject Find(string path)
    {
        string[] names = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        if (names.Length == 0)
        {
            return null;
        }
        Transform t = null;
        foreach (GameObject root in Engine.Roots())
        {
            if (root.name == names[0])
            {
                t = root.transform;
                break;
            }
        }
        for (int i = 1; i < names.Length && t != null; i++)
        {
            string name = names[i];
            int k = 0;
            int open = name.LastIndexOf('[');
            if (name.EndsWith("]") && open > 0 && int.TryParse(name.Substring(open + 1, name.Length - open - 2), out k))
            {
                name = name.Substring(0, open);
            }
            Transform next = null;
            for (int c = 0; c < t.childCount && next == null; c++)
            {
                if (t.GetChild(c).gameObject.name == name && k-- == 0)
                {
                    next = t.GetChild(c);
                }
            }
            t = next;
        }
        return t == null ? null : t.gameObject;
    }

    /// <summary>The components of that kind on the object itself (none is added).</summary>
    private static List<T> Own<T>(GameObject go)
    {
        List<T> found = new List<T>();
        foreach (Component c in go.GetComponentsInChildren<Component>())
        {
            if (c.gameObject == go && c is T)
            {
                found.Add((T)(object)c);
            }
        }
        return found;
    }

    /// <summary>As the event system does: the nearest object from go upwards that handles the event gets it.</summary>
    private static void Send<T>(GameObject go, PointerEventData data, Action<T, PointerEventData> call)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            List<T> handlers = Own<T>(t.gameObject);
            if (handlers.Count > 0)
            {
                foreach (T h in handlers)
                {
                    call(h, data);
                }
                return;
            }
        }
    }

    private static void Click(GameObject go)
    {
        if (!go.activeInHierarchy)
        {
            Console.WriteLine("not active: " + go.name);
            return;
        }
        PointerEventData data = new PointerEventData();
        data.position = new Vector2(Screen.width / 2f, Screen.height / 2f);
        data.eligibleForClick = true;
        data.lastPress = go;
        data.pointerCurrentRaycast.gameObject = go;
        Send<IPointerDownHandler>(go, data, (h, d) => h.OnPointerDown(d));
        Send<IPointerUpHandler>(go, data, (h, d) => h.OnPointerUp(d));
        Send<IPointerClickHandler>(go, data, (h, d) => h.OnPointerClick(d));
    }

    /// <summary>A press that lasts: pointer down now, at the screen's centre; "up" ends it.</summary>
    private static void Down(GameObject go)
    {
        if (!go.activeInHierarchy)
        {
            Console.WriteLine("not active: " + go.name);
            return;
        }
        s_held = go;
        s_press = new PointerEventData();
        s_press.position = new Vector2(Screen.width / 2f, Screen.height / 2f);
        s_press.eligibleForClick = true;
        s_press.pointerCurrentRaycast.gameObject = go;
        Send<IPointerDownHandler>(go, s_press, (h, d) => h.OnPointerDown(d));
    }

    private static void Move(string offset)
    {
        string[] xy = offset.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float dx, dy;
        if (xy.Length != 2 || !float.TryParse(xy[0], out dx) || !float.TryParse(xy[1], out dy))
        {
            Console.WriteLine("move needs DX DY");
            return;
        }
        Vector2 to = new Vector2(Screen.width / 2f + dx, Screen.height / 2f + dy);
        s_press.delta = to - s_press.position;
        s_press.position = to;
        s_press.eligibleForClick = false;
        if (!s_press.dragging)
        {
            s_press.dragging = true;
            Send<IBeginDragHandler>(s_held, s_press, (h, d) => h.OnBeginDrag(d));
        }
        Send<IDragHandler>(s_held, s_press, (h, d) => h.OnDrag(d));
    }

    private static void Up()
    {
        GameObject go = s_held;
        PointerEventData data = s_press;
        s_held = null;
        if (data.dragging)
        {
            Send<IEndDragHandler>(go, data, (h, d) => h.OnEndDrag(d));
        }
        Send<IPointerUpHandler>(go, data, (h, d) => h.OnPointerUp(d));
        if (data.eligibleForClick && go.activeInHierarchy)
        {
            Send<IPointerClickHandler>(go, data, (h, d) => h.OnPointerClick(d));
        }
    }

    private static void TypeText(GameObject go, string text)
    {
        List<InputField> fields = Own<InputField>(go);
        if (fields.Count == 0 || !go.activeInHierarchy || !fields[0].interactable)
        {
            Console.WriteLine("no usable InputField at " + go.name);
            return;
        }
        fields[0].text = text;
        fields[0].onEndEdit.Invoke(fields[0].text);
    }

    private static void Select(GameObject go, int choice)
    {
        List<Dropdown> dropdowns = Own<Dropdown>(go);
        if (dropdowns.Count == 0 || !go.activeInHierarchy || !dropdowns[0].interactable)
        {
            Console.WriteLine("no usable Dropdown at " + go.name);
        }
        else if (choice < 0 || choice >= dropdowns[0].options.Count)
        {
            Console.WriteLine("the Dropdown at " + go.name + " has " + dropdowns[0].options.Count + " options");
        }
        else
        {
            dropdowns[0].value = choice;
        }
    }

    private static void Dump(Transform t, string path)
    {
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        string line = path;
        GameObject go = t.gameObject;
        foreach (Text c in Own<Text>(go))
        {
            line += " text=\"" + c.text.Replace("\n", "\\n") + "\"";
        }
        foreach (InputField c in Own<InputField>(go))
        {
            line += " input=\"" + c.text.Replace("\n", "\\n") + "\"";
        }
        foreach (Toggle c in Own<Toggle>(go))
        {
            line += c.isOn ? " toggle=on" : " toggle=off";
        }
        foreach (Slider c in Own<Slider>(go))
        {
            line += " slider=" + c.value.ToString("0.###");
        }
        foreach (Dropdown c in Own<Dropdown>(go))
        {
            line += " dropdown=" + c.value + (c.value < c.options.Count ? " \"" + c.options[c.value].text + "\"" : string.Empty);
        }
        foreach (Image c in Own<Image>(go))
        {
            line += " image=" + (c.sprite == null ? "none" : "\"" + c.sprite.name + "\"");
            if (c.fillAmount < 1f)
            {
                line += " fill=" + c.fillAmount.ToString("0.###");
            }
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            // the k-th (k > 0) of several children with one name is printed as Name[k], as a PATH names it
            string name = t.GetChild(i).gameObject.name;
            int k = 0;
            for (int j = 0; j < i; j++)
            {
                k += t.GetChild(j).gameObject.name == name ? 1 : 0;
            }
            Dump(t.GetChild(i), path + "/" + name + (k > 0 ? "[" + k + "]" : string.Empty));
        }
    }
}
