using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyRouter.Tests
{
    /// <summary>
    /// The program keeps its files (settings, log, database) in the working directory: each test
    /// runs in a new empty folder.
    /// </summary>
    public abstract class TempFolder : IDisposable
    {
        private readonly string _previous = Environment.CurrentDirectory;
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "myrouter-test-" + Guid.NewGuid().ToString("N"));

        protected TempFolder()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _previous;
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
