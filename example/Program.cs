// The host's part, as Unity's: registers the scenes MAINMENU and Story_mode (Scenes.cs), runs
// frames on the stand-in in stubs/ from commands typed on standard input, and prints what the
// screen shows after each command.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
    public const string Help = "commands: frame [KEY...] | wait N | click SCRIPT.METHOD [ARG] | slide VALUE | touch NAME NAME | type VALIDATOR CHARS";

    public static void Main()
    {
        Start();
        Console.WriteLine(Help);
        Console.Write(Screen());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Engine.Run(() => Run(line));
            Console.Write(Screen());
        }
    }

    public static void Start()
    {
        Engine.scenes["MAINMENU"] = Scenes.MainMenu;
        Engine.scenes["Story_mode"] = Scenes.StoryMode;
        Engine.Load("MAINMENU");
    }

    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case null:
                return;
            case "frame":
                Engine.Frame(w.Skip(1).ToArray());
                return;
            case "wait":
                for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
                return;
            case "click":
                Click(w[1], w.Skip(2).ToArray());
                break;
            case "slide":
                var slider = Object.FindObjectOfType<Slider>();
                if (slider == null) Console.WriteLine("no slider here");
                else Engine.Run(() => slider.value = float.Parse(w[1], CultureInfo.InvariantCulture));
                break;
            case "touch":
                var a = GameObject.Find(w[1]);
                var b = GameObject.Find(w[2]);
                if (a == null || b == null || a.GetComponent<Collider2D>() == null || b.GetComponent<Collider2D>() == null)
                    Console.WriteLine("both must be active objects with a collider");
                else Engine.Touch(a, b);
                break;
            case "type":
                Console.WriteLine("field: " + Type(w[1], w.Length > 2 ? w[2] : ""));
                return;
            default:
                Console.WriteLine(Help);
                return;
        }
        Engine.Frame();
    }

    // A UI button: a public method of the active script of that type, with its argument.
    static void Click(string target, string[] args)
    {
        var name = target.Split('.');
        var script = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s => s.GetType().Name == name[0]);
        var method = script?.GetType().GetMethod(name[^1]);
        if (method == null) Console.WriteLine("no button calls " + target + " here");
        else Engine.Run(() => method.Invoke(script, method.GetParameters()
            .Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray()));
    }

    // An input field that checks each typed character with the validator, which writes the text
    // itself.
    public static string Type(string validatorName, string chars)
    {
        var validator = (TMP_InputValidator)Activator.CreateInstance(typeof(Logic).Assembly.GetType("TMPro." + validatorName, true));
        string text = "";
        int pos = 0;
        foreach (char ch in chars) validator.Validate(ref text, ref pos, ch);
        return text;
    }

    public static string Screen()
    {
        var s = new StringBuilder($"[{SceneManager.GetActiveScene().name}]\n");
        foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
            if (b.enabled && (b is Text || b is TMP_Text))
                s.AppendLine($"  {b.name}: \"{((b as Text)?.text ?? ((TMP_Text)b).text).Replace("\r\n", " ")}\"");
        var bar = Object.FindObjectOfType<ProgressBar>();
        if (bar != null) s.AppendLine(Invariant($"  progress bar: {bar.mask.fillAmount:0.00}"));
        var logic = Object.FindObjectOfType<Logic>();
        if (logic != null)
        {
            var open = new[] { ("pause", logic.pauseMenu), ("shop", logic.buyMenu), ("options", logic.optionyMenu), ("dead", logic.deadMenu) }
                .Where(m => m.Item2.activeSelf).Select(m => m.Item1);
            s.AppendLine("  open menus: " + string.Join(", ", open.DefaultIfEmpty("none")));
        }
        foreach (var slider in Object.FindObjectsOfType<Slider>()) s.AppendLine(Invariant($"  volume slider: {slider.value}"));
        foreach (var music in Object.FindObjectsOfType<AudioSource>().Where(a => a.loop)) s.AppendLine(Invariant($"  music at volume {music.volume}"));
        foreach (var sprite in Object.FindObjectsOfType<SpriteRenderer>()) s.AppendLine($"  {sprite.name} sprite scaled {sprite.transform.localScale}");
        foreach (var box in Object.FindObjectsOfType<BoxCollider2D>())
            s.AppendLine($"  {box.name} at {(Vector2)box.transform.position} turn {box.transform.localRotation.eulerAngles}");
        return s.ToString();
    }

    static string Invariant(FormattableString text) => text.ToString(CultureInfo.InvariantCulture);
}
