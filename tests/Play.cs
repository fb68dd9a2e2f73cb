using System.IO;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's scene, with what its screen and speakers print.
/// </summary>
public class Play
{
    public readonly StringWriter Screen = new StringWriter();
    public readonly Scene Scene;

    public Play()
    {
        Scene = new Scene(Screen);
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    public string Run(params string[] commands)
    {
        int start = Screen.ToString().Length;
        foreach (string command in commands) Scene.Run(command);
        return Screen.ToString().Substring(start);
    }
}
