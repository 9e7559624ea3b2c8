// The host example: Unity's part and no more. It builds the scene, then reads commands from
// standard input, one per line (see Host.cs). The first argument names the build (ControlScript.Build).
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        buildType build = args.Length > 0 ? (buildType)Enum.Parse(typeof(buildType), args[0], true) : buildType.Standard;
        Scene.Build(build);
        Host.Frames(1);
        string line;
        while ((line = Console.ReadLine()) != null)
            Host.Run(line, Console.Out);
    }
}
