using System;
using System.IO;

namespace UpDate.Tests
{
    // Each test runs in a fresh, empty working folder.
    public abstract class WorkingFolder : IDisposable
    {
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "update-test-" + Guid.NewGuid().ToString("N"));
        readonly string old = Environment.CurrentDirectory;

        protected WorkingFolder()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = old;
            Directory.Delete(folder, true);
        }
    }
}
