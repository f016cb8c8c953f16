using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorraVo.Tests
{
    /// <summary>
    /// YConfig and Notes work in the current directory: each test starts in a fresh temporary
    /// folder, holding a copy of the shipped Config.xml.
    /// </summary>
    public abstract class WorkFolder : IDisposable
    {
        private readonly string previous = Environment.CurrentDirectory;
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected WorkFolder()
        {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            Directory.CreateDirectory(folder);
            File.Copy(shipped, Path.Combine(folder, "Config.xml"));
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }
    }
}
