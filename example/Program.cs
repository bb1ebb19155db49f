using System;
using System.Threading;
using Alsanor.Logging;

// Does the engine's part: this thread is the main thread, and every level is logged.
Log.MainThread = Thread.CurrentThread;
Log.LogLevel = Log.DEBUG;

foreach (var sceneName in args)
{
    Console.WriteLine("{0} -> {1}", sceneName, SceneBundleHelper.GetAssetBundleName(sceneName));
}
