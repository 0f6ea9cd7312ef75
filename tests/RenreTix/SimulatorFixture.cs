// Shared test fixture: runs RenreTix once, from a temp copy of the shipped Config.xml (SimulatorMode on) and Simulator.xml, and runs workflows as the view models do.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Xml;
using RenreTix;
using RenreTix.Utilities;

public static class SimulatorFixture
{
    private static string _folder;

    /// <summary>The temp folder that is the current folder; the XML files are under Installer\PreRequisites\XML Files.</summary>
    public static string Folder { get { Init(); return _folder; } }

    public static string SimulatorXml { get { return Path.Combine(Folder, "Installer", "PreRequisites", "XML Files", "Simulator.xml"); } }

    /// <summary>Copies the shipped files, turns simulator mode on and constructs RenreTixInitialization, once per run.</summary>
    public static void Init()
    {
        if (_folder != null)
        {
            return;
        }
        var shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Installer", "PreRequisites", "XML Files");
        var folder = Path.Combine(Path.GetTempPath(), "RenreTixTests" + Guid.NewGuid().ToString("N"));
        var xmlFolder = Path.Combine(folder, "Installer", "PreRequisites", "XML Files");
        Directory.CreateDirectory(xmlFolder);
        var config = new XmlDocument();
        config.Load(Path.Combine(shipped, "Config.xml"));
        ((XmlElement)config.GetElementsByTagName("SimulatorMode")[0]).SetAttribute("Value", "1");
        config.Save(Path.Combine(xmlFolder, "Config.xml"));
        File.Copy(Path.Combine(shipped, "Simulator.xml"), Path.Combine(xmlFolder, "Simulator.xml"));
        Environment.CurrentDirectory = folder;
        // Constants may already have been loaded from another folder.
        Constants.ApplicationDir = folder;
        new RenreTixInitialization(Constants.InstallerRootViewModel);
        _folder = folder;
    }

    /// <summary>The installer's log, which every run of the tests appends to.</summary>
    public static string Log()
    {
        return File.ReadAllText(Path.GetTempPath() + "\\GARNOTIXSyranexInstallerLog.txt");
    }

    /// <summary>The last step of the latest RunWorkflow that ended without an error (-1 for none).</summary>
    public static int LastProgress { get; private set; }

    /// <summary>
    /// Runs one workflow as WirelessNetworkScanViewModel does: StartProcess on a BackgroundWorker,
    /// stopping at the first error. Returns each status seen after a step.
    /// </summary>
    public static List<string> RunWorkflow(string workflow, int timeoutSeconds = 180)
    {
        Init();
        LastProgress = -1;
        var statuses = new List<string>();
        var done = new ManualResetEvent(false);
        var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        worker.DoWork += (sender, e) =>
        {
            foreach (var progress in (ProgressProcessModel)e.Argument)
            {
                if (statuses.Count == 0 || statuses[statuses.Count - 1] != ProgressProcessModel.CurrentStatus)
                {
                    statuses.Add(ProgressProcessModel.CurrentStatus);
                }
                if (GARNOTIXDataProvider.IsErrorOccured || worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                LastProgress = progress;
            }
        };
        worker.RunWorkerCompleted += (sender, e) => done.Set();
        ProgressProcessModel.CurrentWF = workflow;
        RenreTixInitialization.GarnotixDataProvider.ProgressProcessModel = null;
        RenreTixInitialization.GarnotixDataProvider.StartProcess(worker, out var output, out var progressValue);
        if (!done.WaitOne(TimeSpan.FromSeconds(timeoutSeconds)))
        {
            // Stopped before the next test, which shares the static state.
            worker.CancelAsync();
            done.WaitOne();
            throw new TimeoutException(workflow + " did not end");
        }
        return statuses;
    }

    /// <summary>
    /// Sets one attribute in the temp Simulator.xml until disposed, e.g. a failure status for one
    /// command. Card answers are re-read on every port open; the spooler and network answers only
    /// by a new GARNOTIXDataProvider.
    /// </summary>
    public static IDisposable Answer(string element, string attribute, string value)
    {
        var original = File.ReadAllText(SimulatorXml);
        var simulator = new XmlDocument();
        simulator.LoadXml(original);
        ((XmlElement)simulator.GetElementsByTagName(element)[0]).SetAttribute(attribute, value);
        simulator.Save(SimulatorXml);
        return new Restore(() => File.WriteAllText(SimulatorXml, original));
    }

    private sealed class Restore : IDisposable
    {
        private readonly Action _restore;
        public Restore(Action restore) { _restore = restore; }
        public void Dispose() { _restore(); }
    }
}
