using System;
using System.IO;
using System.Linq;
using ScriptHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs each test in a fresh temporary game folder holding a copy of the mod's scripts/ folder,
    /// with the world reset and the console captured, and drives the scripts through the host.
    /// </summary>
    public abstract class HostTest : IDisposable
    {
        readonly string previousDirectory = Directory.GetCurrentDirectory();
        readonly TextWriter previousOut = Console.Out;
        readonly StringWriter output = new StringWriter();
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected Host Host;

        protected HostTest()
        {
            string scripts = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scripts");
            foreach (string file in Directory.GetFiles(scripts, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(Folder, "scripts", file.Substring(scripts.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            Directory.SetCurrentDirectory(Folder);
            Console.SetOut(output);
            Host = new Host();
        }

        /// <summary>Starts the host on the scripts of the assembly that holds the given type.</summary>
        protected string Start(Type script)
        {
            Host = new Host(script.Assembly.Location);
            return Output();
        }

        /// <summary>Runs typed host commands and returns what they printed.</summary>
        protected string Run(params string[] commands)
        {
            foreach (string command in commands)
                Host.Run(command);
            return Output();
        }

        /// <summary>What was printed since the last call.</summary>
        protected string Output()
        {
            string text = output.ToString();
            output.GetStringBuilder().Clear();
            return text;
        }

        protected static int Count(string text, string part)
        {
            return text.Split('\n').Count(line => line.Contains(part));
        }

        public void Dispose()
        {
            Console.SetOut(previousOut);
            Directory.SetCurrentDirectory(previousDirectory);
            Directory.Delete(Folder, true);
        }
    }
}
