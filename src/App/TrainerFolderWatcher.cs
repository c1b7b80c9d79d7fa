/*
 * Keeps GlobalState's list of local trainer files in step with the trainer folders that the
 * settings hold: it lists each folder's trainer files, and watches the folders for files that come,
 * change, go or are renamed. Every change to the list is made while holding gate, on the thread
 * that started the watching.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace App
{
    internal static class TrainerFolderWatcher
    {
        /// <summary>
        /// Held by whoever changes the list of local trainer files or the folders it comes from.
        /// </summary>
        internal static readonly SemaphoreSlim gate = new SemaphoreSlim(1, 1);

        private static readonly List<FileSystemWatcher> watchers = new List<FileSystemWatcher>();

        private static SynchronizationContext context;

        private static bool watching;

        /// <summary>
        /// Starts once; later calls leave the running watch as it is.
        /// </summary>
        public static void StartWatching()
        {
            if (watching)
            {
                return;
            }
            watching = true;
            context = SynchronizationContext.Current;
            UserSettings.Instance.StandaloneTrainerDirectories.CollectionChanged += OnFoldersChanged;
            _ = RefreshAsync(UserSettings.Instance.StandaloneTrainerDirectories);
        }

        private static void OnFoldersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _ = RefreshAsync(UserSettings.Instance.StandaloneTrainerDirectories);
        }

        /// <summary>
        /// Lists the trainer files of the given trainer folders anew and watches those folders.
        /// </summary>
        internal static async Task RefreshAsync(IEnumerable<string> folders)
        {
            await gate.WaitAsync();
            try
            {
                foreach (FileSystemWatcher watcher in watchers)
                {
                    watcher.Dispose();
                }
                watchers.Clear();
                List<TrainerInfo> found = new List<TrainerInfo>();
                foreach (string folder in folders.Where(Directory.Exists))
                {
                    found.AddRange(Directory.EnumerateFiles(folder).Select(Identify).Where(trainer => trainer != null));
                    FileSystemWatcher watcher = new FileSystemWatcher(folder);
                    watcher.Created += (sender, e) => OnFileChanged(null, e.FullPath);
                    watcher.Changed += (sender, e) => OnFileChanged(e.FullPath, e.FullPath);
                    watcher.Deleted += (sender, e) => OnFileChanged(e.FullPath, null);
                    watcher.Renamed += (sender, e) => OnFileChanged(e.OldFullPath, e.FullPath);
                    watcher.EnableRaisingEvents = true;
                    watchers.Add(watcher);
                }
                Update(() =>
                {
                    GlobalState.GetGameGroups().Clear();
                    foreach (TrainerInfo trainer in found)
                    {
                        GlobalState.GetGameGroups().Add(trainer);
                    }
                });
            }
            finally
            {
                gate.Release();
            }
        }

        /// <summary>
        /// Drops the entry of the file that left, and adds the one that came, if it is a trainer.
        /// </summary>
        private static async void OnFileChanged(string oldPath, string newPath)
        {
            await gate.WaitAsync();
            try
            {
                TrainerInfo trainer = newPath == null ? null : Identify(newPath);
                Update(() =>
                {
                    foreach (TrainerInfo gone in GlobalState.GetGameGroups().Where(entry => entry.FilePath == oldPath).ToList())
                    {
                        GlobalState.GetGameGroups().Remove(gone);
                    }
                    if (trainer != null)
                    {
                        GlobalState.GetGameGroups().Add(trainer);
                    }
                });
            }
            finally
            {
                gate.Release();
            }
        }

        /// <summary>
        /// A trainer is an .exe or .offline file that TrainerInfo recognises; anything else, or a
        /// file that is gone or can't be read, gives null.
        /// </summary>
        private static TrainerInfo Identify(string path)
        {
            string extension = Path.GetExtension(path);
            if (extension != ".exe" && extension != ".offline")
            {
                return null;
            }
            try
            {
                TrainerInfo trainer = new TrainerInfo(new FileInfo(path));
                return trainer.IsUnrecognized ? null : trainer;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void Update(Action change)
        {
            if (context == null || context == SynchronizationContext.Current)
            {
                change();
            }
            else
            {
                context.Post(_ => change(), null);
            }
        }
    }
}
