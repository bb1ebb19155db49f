using System;
using System.IO;
using Alsanor.Logging;
using UnityEngine;
using Xunit;

// Log and the engine's stand-in keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Sets the logger and the stand-in to a player at the default level before each test, and reads
/// back what the stand-in writes.
/// </summary>
public abstract class LogTestBase : IDisposable
{
    private readonly TextWriter original = Console.Out;
    private readonly StringWriter output = new StringWriter();

    protected LogTestBase()
    {
        Log.LogLevel = Log.ERROR;
        Log.UseLocationInfo = false;
        Log.UseEditorColorCoding = false;
        Log.MainThread = null;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Time.frameCount = 0;
        Console.SetOut(output);
    }

    protected string[] Lines()
    {
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    public void Dispose()
    {
        Console.SetOut(original);
    }
}
