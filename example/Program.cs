/*
 * Hosts the game as a console program. Main points Application.persistentDataPath to a .lyrahouse
 * folder under the user's profile, loads the opening scene, then runs one command per line from
 * standard input until the input ends. Each command either advances the engine by 0.02 s frames or
 * prints one object's state.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine's part. It builds the scenes, loads the opening one and runs frames
/// of 0.02 s from commands read one a line.
/// </summary>
public static class Program
{
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lyrahouse");
        // CreateDirectory does nothing if the folder already exists, and it is done before any
        // scene is built.
        Directory.CreateDirectory(Application.persistentDataPath);
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start()
    {
        House.Register();
        SceneManager.LoadScene(House.Opening);
        // LoadScene only queues the name, and Frame loads a queued scene at its end. This
        // zero-length frame therefore builds the opening scene with Time.time still at 0.
        Engine.Frame(0);
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        float a = 0, b = 0;
        // For example, "wait 1" runs Math.Round(1 / 0.02) = 50 frames.
        if (w[0] == "wait" && w.Length == 2 && Number(w[1], out a)) Frames(a);
        else if (w[0] == "hold" && w.Length == 3 && Number(w[2], out b) && Keys(w[1], out List<KeyCode> keys))
        {
            // The keys stay down for every frame of the hold and are all released afterwards.
            // "hold W+Space 0.5" runs 25 frames with both keys down.
            Engine.Keys.UnionWith(keys);
            Frames(b);
            Engine.Keys.Clear();
        }
        else if (w[0] == "turn" && w.Length == 3 && Number(w[1], out a) && Number(w[2], out b))
        {
            // Frame clears Axes at its end, so the turn applies to this single frame.
            Engine.Axes["Mouse X"] = a;
            Engine.Axes["Mouse Y"] = b;
            Engine.Frame(FrameTime);
        }
        else if (w[0] == "show" && w.Length > 1) Show(string.Join(" ", w.Skip(1)));
        else Console.WriteLine($"unknown command: {line} (try: wait 1, hold W+Space 0.5, turn 90 0, show lyra)");
    }

    static bool Number(string text, out float value) =>
        float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    static bool Keys(string text, out List<KeyCode> keys)
    {
        keys = new List<KeyCode>();
        foreach (string k in text.Split('+'))
        {
            // Enum.TryParse also accepts numbers, so a key written as a plain integer is refused
            // here.
            if (!Enum.TryParse(k, true, out KeyCode key) || int.TryParse(k, out _)) return false;
            keys.Add(key);
        }
        return true;
    }

    static void Frames(float seconds)
    {
        // Math.Round sends halves to the even number. A time of zero or below, or one under 0.01
        // s, runs no frames.
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Engine.Frame(FrameTime);
    }

    /// <summary>One line of an object's state, found by name even when inactive.</summary>
    static void Show(string name)
    {
        // Engine.Objects includes inactive objects but not objects taken out of the scene with
        // Engine.Asset.
        GameObject g = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (g == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        var parts = new List<string> { $"{name}: position {g.transform.position}, angles {g.transform.eulerAngles}, active {g.activeSelf}" };
        AudioSource audio = g.GetComponent<AudioSource>();
        // Each component is listed only when present. The name falls back to none when there is no
        // clip.
        if (audio) parts.Add($"clip {audio.clip?.name ?? "none"}, playing {audio.isPlaying}");
        ParticleSystem particles = g.GetComponent<ParticleSystem>();
        if (particles) parts.Add($"emission {particles.emission.enabled}");
        Light light = g.GetComponent<Light>();
        if (light) parts.Add($"light {light.enabled}");
        CanvasRenderer canvas = g.GetComponent<CanvasRenderer>();
        if (canvas) parts.Add($"alpha {canvas.GetAlpha():0.00}");
        BoxCollider box = g.GetComponent<BoxCollider>();
        if (box) parts.Add($"collider {(box.enabled ? "on" : "off")} {(box.isTrigger ? "trigger" : "solid")}");
        Rigidbody body = g.GetComponent<Rigidbody>();
        if (body) parts.Add($"velocity {body.velocity}");
        Animator animator = g.GetComponent<Animator>();
        if (animator) parts.Add($"triggers [{string.Join(", ", animator.triggers)}]");
        Engine.Print(string.Join("; ", parts));
    }
}
