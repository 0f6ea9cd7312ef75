/*
 * Keeps a live, bindable list of the file names in one directory that match a wildcard filter.
 * SetDirectoryPath clears the list, points a FileSystemWatcher at the directory and then reads the
 * files already there, either on the calling thread or on a thread-pool thread. Watcher events and
 * the background read hand their changes to the Dispatcher of the thread that built the object, so
 * the ObservableCollection behind Files only changes on that thread. A HashSet mirrors the list so
 * each name appears at most once, however often it is reported.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Windows.Threading;

using PrintEngine.Common.Properties;

namespace PrintEngine.Common
{
   public class DirectoryEnumerator : IDisposable
   {
      /// <summary>
      /// Changed only through AddFile and RemoveFile, which keep it and fileNamesSearchSet holding
      /// the same names; the set compares ordinally and case-sensitively, so "A.xml" and "a.xml"
      /// count as two files.
      /// </summary>
      private readonly ObservableCollection<string> fileNames = new ObservableCollection<string>();
      private readonly ReadOnlyObservableCollection<string> fileNamesReadOnlyWrapper;
      private readonly HashSet<string> fileNamesSearchSet = new HashSet<string>();
      private readonly FileSystemWatcher fileSystemWatcher = new FileSystemWatcher();
      private string filter;
      private string directoryPath;
      /// <summary>
      /// Taken from the constructing thread in the parameterless constructor, which every other
      /// constructor chains to, so the object must be created on the thread whose bindings read
      /// Files.
      /// </summary>
      private readonly Dispatcher dispatcher;
      private bool disposed;

      public DirectoryEnumerator()
      {
         fileNamesReadOnlyWrapper = new ReadOnlyObservableCollection<string>(fileNames);
         dispatcher = Dispatcher.CurrentDispatcher;

         // FileSystemWatcher raises its events on thread-pool threads; each is queued
         // asynchronously at DataBind priority, so the watcher thread never waits for the UI
         // thread.
         fileSystemWatcher.Created += (sender, e) => BeginInvokeOnUIThread(
            new Action<object, FileSystemEventArgs>(fileSystemWatcher_Created),
            sender, e);

         fileSystemWatcher.Deleted += (sender, e) => BeginInvokeOnUIThread(
            new Action<object, FileSystemEventArgs>(fileSystemWatcher_Deleted),
            sender, e);

         fileSystemWatcher.Renamed += (sender, e) => BeginInvokeOnUIThread(
            new Action<object, RenamedEventArgs>(fileSystemWatcher_Renamed),
            sender, e);
      }

      public DirectoryEnumerator(string directoryPath, string filter)
         : this(directoryPath, filter, false)
      {
      }

      public DirectoryEnumerator(string directoryPath, string filter, bool initialLoadAsync)
         : this()
      {
         SetDirectoryPath(directoryPath, filter, initialLoadAsync);
      }

      private void fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
      {
         AddFile(e.Name);
      }

      private void fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
      {
         RemoveFile(e.Name);
      }

      private void fileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
      {
         // A rename counts as a delete of the old name and an add of the new one, so the renamed
         // file moves to the end of the list.
         RemoveFile(e.OldName);
         AddFile(e.Name);
      }

      private void InitFileSystemWatcher()
      {
         fileSystemWatcher.Path = directoryPath;
         fileSystemWatcher.Filter = filter;
         // Only file name changes (create, delete, rename) are watched; edits to a file's contents
         // raise nothing.
         fileSystemWatcher.NotifyFilter = NotifyFilters.FileName;
         fileSystemWatcher.EnableRaisingEvents = true;
      }

      private object InvokeOnUIThread(Delegate method, params object[] args)
      {
         return dispatcher.Invoke(method, DispatcherPriority.DataBind, args);
      }

      private DispatcherOperation BeginInvokeOnUIThread(Delegate method, params object[] args)
      {
         return dispatcher.BeginInvoke(method, DispatcherPriority.DataBind, args);
      }

      private void ReadDirectoryAsync()
      {
         // The delegate's BeginInvoke runs ReadDirectory on a thread-pool thread; nothing calls
         // EndInvoke, so an exception thrown there does not reach the caller of SetDirectoryPath.
         new Action(ReadDirectory).BeginInvoke(null, null);
      }

      private void ReadDirectory()
      {
         // Only the top level is listed, with the same wildcard the watcher uses; the disk read
         // happens on whichever thread runs this method.
         var foundFiles = Directory.GetFiles(directoryPath, filter, SearchOption.TopDirectoryOnly);

         Action addFoundFiles = () =>
         {
            foreach (var file in foundFiles)
            {
               var fileName = Path.GetFileName(file);
               AddFile(fileName);
            }
         };

         // On the dispatcher thread the names are added at once; from the background read, Invoke
         // blocks this thread until the UI thread has added them all.
         if (dispatcher.Thread == Thread.CurrentThread)
         {
            addFoundFiles();
         }
         else
         {
            InvokeOnUIThread(addFoundFiles);
         }
      }

      private void AddFile(string fileName)
      {
         // HashSet.Add returns false for a name already present, so a file reported by both the
         // initial read and a Created event is listed only once.
         if (fileNamesSearchSet.Add(fileName))
         {
            fileNames.Add(fileName);
         }
      }

      private void RemoveFile(string fileName)
      {
         // Removing a name that was never added does nothing.
         if (fileNamesSearchSet.Remove(fileName))
         {
            fileNames.Remove(fileName);
         }
      }

      private void VerifyNotDisposed()
      {
         if (disposed)
         {
            throw new ObjectDisposedException(GetType().Name);
         }
      }

      public void SetDirectoryPath(string directoryPath, string filter)
      {
         SetDirectoryPath(directoryPath, filter, false);
      }

      public void SetDirectoryPath(string directoryPath, string filter, bool initialLoadAsync)
      {
         // Disposal, a null or empty path or filter, or a missing directory all throw before any
         // state changes, so a failed call leaves the old directory and list in place.
         VerifyNotDisposed();

         ExceptionHelper.EnsureArgumentNotNullOrEmpty(directoryPath, "directoryPath", Resources.Global_Error_StringIsEmpty);
         ExceptionHelper.EnsureArgumentNotNullOrEmpty(filter, "filter", Resources.Global_Error_StringIsEmpty);

         if (!Directory.Exists(directoryPath))
         {
            throw new ArgumentException(
               string.Format(
                  Resources.PrintEngine_Common_DirectoryEnumerator_DirectoryDoesntExist,
                  directoryPath),
               "directoryPath");
         }

         fileSystemWatcher.EnableRaisingEvents = false;

         fileNames.Clear();
         fileNamesSearchSet.Clear();

         this.directoryPath = directoryPath;
         this.filter = filter;

         // The watcher is enabled before the directory is read, so a file created during the read
         // is still caught, and the duplicate check in AddFile absorbs one reported both ways.
         InitFileSystemWatcher();

         if (initialLoadAsync)
         {
            ReadDirectoryAsync();
         }
         else
         {
            ReadDirectory();
         }
      }

      public string DirectoryPath
      {
         get { return directoryPath; }
      }

      public ReadOnlyObservableCollection<string> Files
      {
         get { return fileNamesReadOnlyWrapper; }
      }

      public string Filter
      {
         get { return filter; }
      }

      /// <summary>
      /// Releases only the watcher; Files keeps its last contents, later SetDirectoryPath calls
      /// throw ObjectDisposedException, and repeated calls do nothing.
      /// </summary>
      public void Dispose()
      {
         if (!disposed)
         {
            fileSystemWatcher.Dispose();

            disposed = true;
         }
      }
   }
}
