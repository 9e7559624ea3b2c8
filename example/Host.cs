// Runs the example's commands, one per line, as a button press or the physics engine would:
//   <object> <Method> [args]   calls that method on the object's components; args are numbers,
//                              x,y,z vectors, true/false, enum names, "quoted text", or another
//                              object's name (passed as the component, Collider or Collision asked for)
//   wait <seconds>             runs frames
//   show <object>              prints the texts of the active labels under it
//   # ...                      a comment
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host
{
    public const float FrameLength = 1f / 30f;
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Frames(int n) { Engine.Run(n, FrameLength); }

    public static void Run(string line, TextWriter output = null)
    {
        output = output ?? TextWriter.Null;
        List<string> words = Regex.Matches(line.Trim(), "\"[^\"]*\"|\\S+").Select(m => m.Value).ToList();
        if (words.Count == 0 || words[0].StartsWith("#")) return;
        if (words[0] == "wait")
        {
            Frames(Math.Max(1, (int)Math.Round(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) / FrameLength)));
            return;
        }
        bool show = words[0] == "show";
        GameObject target = Scene.Find(words[show ? 1 : 0]);
        if (target == null) { output.WriteLine("no object " + words[show ? 1 : 0]); return; }
        if (show)
        {
            foreach (UILabel label in target.GetComponentsInChildren<UILabel>())
                if (!string.IsNullOrEmpty(label.text)) output.WriteLine(label.name + ": " + label.text);
            return;
        }
        if (words.Count < 2) return;
        string[] args = words.Skip(2).ToArray();
        foreach (Component c in target.GetComponents<Component>())
        {
            foreach (MethodInfo m in c.GetType().GetMethods(All).Where(m => m.Name == words[1]))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (args.Length > ps.Length || args.Length < ps.Count(p => !p.IsOptional)) continue;
                object[] values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
                object result = m.Invoke(c, values);
                if (result != null && !(result is System.Collections.IEnumerator)) output.WriteLine(result);
                return;
            }
        }
        output.WriteLine("no method " + words[1] + " on " + words[0]);
    }

    static object Convert(string arg, Type type)
    {
        if (type == typeof(string)) return arg.Trim('"');
        if (type.IsEnum) return Enum.Parse(type, arg, true);
        if (type == typeof(Vector3))
        {
            float[] v = arg.Split(',').Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(v[0], v[1], v[2]);
        }
        if (type.IsPrimitive) return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
        GameObject other = Scene.Find(arg);
        if (type == typeof(GameObject)) return other;
        if (type == typeof(Collision)) return new Collision(other);
        return other.GetComponent(type);
    }
}
