using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes with its commands; the engine is one for all tests, so they run one at a time.</summary>
public abstract class Play
{
    readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Console.SetOut(printed);
        House.Register();
        Load("myscene2");
        Forget();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(0);
        Engine.Frame(Program.FrameTime);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
    protected static T Find<T>(string name) => Find(name).GetComponent<T>();

    /// <summary>The lines printed since the scene loaded or Forget, e.g. "LOGIC plays hall1", without the times.</summary>
    protected string[] Printed(string containing) => printed.ToString().Split('\n').Select(l => l.Trim())
        .Where(l => l.Contains(containing)).Select(l => l.Substring(l.IndexOf(' ') + 1)).ToArray();

    protected void Forget() => printed.GetStringBuilder().Clear();
}
