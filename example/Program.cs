using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays Unity's part: registers the scenes, loads the first one, runs the frame loop and reads
/// the player's actions from standard input, one per line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string dir = AppContext.BaseDirectory;
        JObject settings = JObject.Parse(File.ReadAllText(Path.Combine(dir, "settings.json")));
        Debug.output = Console.Error;
        PlayerPrefs.Load(Path.GetFullPath((string)settings["playerPrefs"]));
        Scenes.StartOfferWall(settings, dir);
        Scenes.Register();
        SceneManager.Load(Scenes.First);
        PlayerLoop.Run(1f);

        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + (e is TargetInvocationException t ? t.InnerException : e).Message);
            }
        }
        Application.Quit();
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "tap":
                Tap(words[1], words.Skip(2).ToArray());
                PlayerLoop.Step();
                break;
            case "key":
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                PlayerLoop.Step();
                break;
            case "drag":
                Drag(float.Parse(words[1]), float.Parse(words[2]));
                break;
            case "wait":
                PlayerLoop.Run(float.Parse(words[1]));
                break;
            case "show":
                Show();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("! unknown command " + words[0]);
                break;
        }
    }

    /// <summary>The button wired to Type.Method is tapped: the handler runs on the active component of that type.</summary>
    public static void Tap(string handler, string[] args)
    {
        int dot = handler.LastIndexOf('.');
        string[] parts = { handler.Substring(0, dot), handler.Substring(dot + 1) };
        // Type#N picks the N-th of several active components of that type (rows of a list).
        int index = parts[0].Contains('#') ? int.Parse(parts[0].Split('#')[1]) - 1 : 0;
        parts[0] = parts[0].Split('#')[0];
        Type type = TypeNamed(parts[0]);
        bool wired = Scenes.wiredButtons.TryGetValue(parts[0] + "." + parts[1], out string field);
        // A closed object's handler is reached only through a button on screen wired to it (PopupLuckyWheel.ShowPopupLuckyWheel).
        UnityEngine.Object target = UnityEngine.Object.FindObjectsOfType(type).ElementAtOrDefault(index)
            ?? (wired ? UnityEngine.Object.FindObjectsOfType(type, true).FirstOrDefault() : null)
            ?? throw new ArgumentException("no button on screen calls " + handler);
        // A button calls public handlers only.
        MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length >= args.Length)
            ?? throw new ArgumentException("no button calls " + handler);
        // A handler wired to a button is reached through it: nothing happens while its collider or button is off.
        if (wired && Off(Button(target, field)))
        {
            Console.WriteLine("! the button is off");
            return;
        }
        object[] values = method.GetParameters().Select((p, i) => i < args.Length
            ? (p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, args[i]) : Convert.ChangeType(args[i], p.ParameterType))
            : p.DefaultValue).ToArray();
        method.Invoke(target, values);
    }

    /// <summary>The wired button: the handler's own field, or "Type.field" of the active component of another type (Home's pack buttons).</summary>
    static UnityEngine.Object Button(UnityEngine.Object target, string field)
    {
        int dot = field.IndexOf('.');
        if (dot < 0) return Scenes.GetField<UnityEngine.Object>(target, field);
        UnityEngine.Object owner = UnityEngine.Object.FindObjectsOfType(TypeNamed(field.Substring(0, dot))).FirstOrDefault();
        return owner == null ? null : Scenes.GetField<UnityEngine.Object>(owner, field.Substring(dot + 1));
    }

    static Type TypeNamed(string name)
    {
        return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
            ?? throw new ArgumentException("no type " + name);
    }

    static bool Off(UnityEngine.Object button)
    {
        GameObject go = button is Component k ? k.gameObject : button as GameObject;
        return go == null || !go.activeInHierarchy || (button is Collider c && !c.enabled) || (button is Behaviour b && !b.enabled)
            || (button is UnityEngine.UI.Button u && !u.interactable);
    }

    /// <summary>A finger goes down mid-screen and moves by (x, y) over a few frames.</summary>
    public static void Drag(float x, float y)
    {
        const int steps = 5;
        Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        for (int i = 0; i <= steps + 1; i++)
        {
            Vector3 at = start + new Vector3(x, y, 0f) * (Math.Min(i, steps) / (float)steps);
            Input.SetMouse(at, i == 0, i <= steps, i == steps + 1);
            PlayerLoop.Step();
        }
    }

    /// <summary>Prints the active objects of the scene, top to bottom, with their labels' texts and sprite names.</summary>
    static void Show()
    {
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.root.gameObject).Distinct())
            Print(root.transform, 1);
    }

    static void Print(Transform t, int depth)
    {
        if (!t.gameObject.activeInHierarchy) return;
        string line = new string(' ', depth * 2) + t.gameObject.name;
        foreach (UILabel label in t.GetComponents<UILabel>()) line += " [" + label.text + "]";
        foreach (UISprite sprite in t.GetComponents<UISprite>()) line += " <" + sprite.spriteName + ">" + (sprite.fillAmount < 1f ? " " + sprite.fillAmount.ToString("0.00") : "");
        SpriteRenderer renderer = t.GetComponent<SpriteRenderer>();
        if (renderer != null && renderer.enabled) line += " @" + t.position;
        foreach (UnityEngine.UI.Text text in t.GetComponents<UnityEngine.UI.Text>()) line += " [" + text.text + "]";
        foreach (UnityEngine.UI.Image image in t.GetComponents<UnityEngine.UI.Image>()) if (image.sprite != null) line += " <" + image.sprite.name + ">";
        Console.WriteLine(line);
        // Children top to bottom, as they stand on the screen.
        foreach (Transform child in t.Cast<Transform>().OrderByDescending(c => c.localPosition.y)) Print(child, depth + 1);
    }
}
