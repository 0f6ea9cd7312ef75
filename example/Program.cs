// Runs one RenreTix workflow the way the installer's view models do, with the settings in the current folder.
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using PrintEngine.Common.Extensions;
using RenreTix;
using RenreTix.Utilities;

/// <summary>
/// Main takes a workflow name and an optional network name; it exits with 1 when no workflow is
/// given, 2 when the workflow leaves the error flag set, and 0 otherwise.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        // PrintEngine.Common: printer dots to millimetres at the library's default dpi.
        Console.WriteLine("600 dots at " + PrintEngine.Common.UnitConvert.DefaultDpi + " dpi = " + 600.0.DotsToMMString() + " mm");
        if (args.Length == 0)
        {
            Console.WriteLine("Usage: mono Example.exe <workflow> [wifi network], e.g. WiFiScanListWorkFlow");
            return 1;
        }
        // The lines below read static members of RenreTixInitialization, so it is constructed
        // before any of them.
        new RenreTixInitialization(Constants.InstallerRootViewModel);
        // What the printer-model and network screens choose before the workflows run.
        var printer = RenreTixInitialization.GlobalSettingsProvider.PrintersData[0];
        // Each entry of PrintersData holds the printer name at index 0 and the driver name at
        // index 1.
        RenreTixInitialization.GlobalSettingsProvider.InstallPrinterName = printer[0];
        RenreTixInitialization.GlobalSettingsProvider.InstallDriverName = printer[1];
        // With no second argument the SSID is null.
        GARNOTIXDataProvider.OtherPersonalSSID = args.Length > 1 ? args[1] : null;
        GARNOTIXDataProvider.OtherPersonalSecurity = Constants.NONE;

        // Main blocks on this event until RunWorkerCompleted sets it, so the member dump below
        // only runs after the workflow has finished. A console program has no synchronization
        // context, so the completed handler runs on a pool thread and cannot deadlock against
        // WaitOne.
        var done = new ManualResetEvent(false);
        var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        worker.DoWork += (sender, e) =>
        {
            string status = null;
            foreach (var progress in (ProgressProcessModel)e.Argument)
            {
                // Every workflow moves its step counter on; an unknown name never does.
                if (progress == 0)
                {
                    Console.WriteLine("Unknown workflow: " + args[0]);
                    break;
                }
                // A status is printed only when it changes: ten steps that share one status print
                // a single line.
                if (status != ProgressProcessModel.CurrentStatus)
                {
                    status = ProgressProcessModel.CurrentStatus;
                    Console.WriteLine(progress + "% " + status);
                }
                // A set error flag ends the loop; the exit code at the end reads the same flag.
                if (GARNOTIXDataProvider.IsErrorOccured)
                {
                    Console.WriteLine("Error code: " + GARNOTIXDataProvider.Errorcode);
                    break;
                }
            }
        };
        worker.RunWorkerCompleted += (sender, e) => done.Set();
        // As in the WorkflowProgressViewModel constructor, the workflow is named and the model
        // cleared before StartProcess.
        ProgressProcessModel.CurrentWF = args[0];
        RenreTixInitialization.GarnotixDataProvider.ProgressProcessModel = null;
        RenreTixInitialization.GarnotixDataProvider.StartProcess(worker, out var output, out var progressValue);
        done.WaitOne();

        // The values left in GARNOTIXDataProvider, leaving out empty ones and secrets.
        const BindingFlags statics = BindingFlags.Public | BindingFlags.Static;
        foreach (var member in typeof(GARNOTIXDataProvider).GetMembers(statics))
        {
            // GetMembers also returns methods and events; for those, the FieldInfo cast gives null
            // and the member is skipped below.
            var value = member is PropertyInfo property ? property.GetValue(null) : (member as FieldInfo)?.GetValue(null);
            // Equals(0) only matches a boxed int, so a zero of another integer type is still
            // printed. The name checks are case-sensitive.
            if (value == null || value.Equals(false) || value.Equals(0) || value.Equals(0.0) || value.Equals(string.Empty) || member.Name.Contains("Pass") || member.Name.Contains("PIN"))
            {
                continue;
            }
            Console.WriteLine(member.Name + " = " + Show(value));
        }
        Console.WriteLine("InstalledBonjourVersion = " + RenreTixInitialization.GlobalSettingsProvider.InstalledBonjourVersion);
        return GARNOTIXDataProvider.IsErrorOccured ? 2 : 0;
    }

    /// <summary>
    /// Strings are enumerable but print as a whole; other collections print recursively, so a list
    /// holding "a" and "b" shows as [a, b].
    /// </summary>
    private static string Show(object value)
    {
        if (value is string || !(value is IEnumerable))
        {
            return value.ToString();
        }
        var items = new ArrayList();
        foreach (var item in (IEnumerable)value)
        {
            items.Add(Show(item));
        }
        return "[" + string.Join(", ", items.ToArray()) + "]";
    }
}
