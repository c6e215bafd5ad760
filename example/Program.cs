using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part: loads the scene, runs the frames and turns typed commands into taps, context-menu
/// calls and the inspector.
/// </summary>
public static class Program
{
    const float FrameSeconds = 0.1f;

    public static void Main()
    {
        Scene.Build();
        HostLoop.Screen = Console.Out;
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Run(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        HostLoop.Quit();
    }

    static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "wait":
                Wait(double.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "pause":
                HostLoop.Pause(true);
                break;
            case "resume":
                HostLoop.Pause(false);
                break;
            default:
                Tap(words, line);
                break;
        }
    }

    /// <summary>Game time in frames of 0.1 s.</summary>
    public static void Wait(double seconds)
    {
        int frames = (int)Math.Round(seconds / FrameSeconds);
        for (int i = 0; i < frames; i++)
        {
            HostLoop.Frame(FrameSeconds);
        }
    }

    /// <summary>Type.Member [args] on the newest live instance of Type.</summary>
    static void Tap(string[] words, string line)
    {
        string[] target = words[0].Split('.', 2);
        Type type = typeof(MysteryBox).Assembly.GetTypes().FirstOrDefault(t => t.Name == target[0]);
        GameObject go = type == null ? null : HostLoop.Objects.LastOrDefault(o => o.activeInHierarchy && o.GetComponent(type) != null);
        if (go == null || target.Length < 2)
        {
            Console.WriteLine("no " + target[0]);
            return;
        }
        Component component = go.GetComponent(type);
        string[] args = words.Skip(1).ToArray();

        MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(m => m.Name == target[1] && (m.IsPublic || m.IsDefined(typeof(ContextMenu))));
        if (method != null)
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length == 1 && parameters[0].ParameterType == typeof(string))
            {
                args = new[] { line.Substring(words[0].Length).Trim() };
            }
            method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, parameters.Select((p, i) => Parse(args[i], p.ParameterType)).ToArray(), null);
            return;
        }

        FieldInfo field = type.GetField(target[1]);
        if (field == null)
        {
            Console.WriteLine("no " + words[0]);
        }
        else if (args.Length > 0)
        {
            field.SetValue(component, Parse(args[0], field.FieldType));
        }
        else
        {
            Console.WriteLine(target[1] + " = " + field.GetValue(component));
        }
    }

    static object Parse(string value, Type type)
    {
        return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
