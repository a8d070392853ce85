using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A launch of the game in this process, through the example's scenes: every static of the game,
/// the example and the stand-ins back to its first value, the persistent data in a folder of its
/// own (or a given one, for a restart), the output captured. The stand-in ad server runs for all.
/// </summary>
public sealed class Launch : IDisposable
{
    const string Server = "127.0.0.1:5081";
    static Process server;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    public readonly string Data;

    public Launch(string scene, string data = null)
    {
        StartServer();
        Data = data ?? NewData();
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Data);
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            UnityEngine.Object.Destroy(t.gameObject);
        foreach (Assembly assembly in new[] { typeof(GameManager).Assembly, typeof(GameObject).Assembly, typeof(Host).Assembly })
            foreach (Type type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                if (type.TypeInitializer != null)
                    Rerun(type.TypeInitializer);
            }
        Console.SetOut(output);
        Host.Launch(scene);
    }

    /// <summary>Runs a static constructor again (the runtime runs it once, through reflection too).</summary>
    static unsafe void Rerun(ConstructorInfo typeInitializer)
    {
        ((delegate*<void>)typeInitializer.MethodHandle.GetFunctionPointer())();
    }

    public static string NewData()
    {
        return Directory.CreateTempSubdirectory("herogame").FullName;
    }

    public string Output { get { return output.ToString(); } }

    public void Do(params string[] lines)
    {
        foreach (string line in lines)
            Host.Do(line);
    }

    public static T Find<T>(string name)
    {
        GameObject go = GameObject.Find(name);
        Assert.True(go != null, name + " is not shown");
        return go.GetComponent<T>();
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    static void StartServer()
    {
        if (server != null)
            return;
        Environment.SetEnvironmentVariable("http_proxy", "http://" + Server);
        string dll = Path.Combine(AppContext.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("stubs", "AdServer", "bin")), "AdServer.dll");
        server = Process.Start(new ProcessStartInfo("dotnet", new[] { dll, "--urls", "http://" + Server }) { RedirectStandardOutput = true });
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => server.Kill();
        for (int i = 0; i < 100; i++)
        {
            try
            {
                new TcpClient().Connect("127.0.0.1", 5081);
                return;
            }
            catch (SocketException)
            {
                System.Threading.Thread.Sleep(100);
            }
        }
    }
}
