using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using ObreTo.Utilities;
using System.ServiceModel;
using ObreTo.Server;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>The server stand-in, started once for the tests of the "Server" collection (endpoints in App.config)</summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// A fresh folder per fixture, so runs never share the update folder or the log.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"));
        private readonly IDisposable server;

        public string UpdateFolder { get { return Path.Combine(root, "update"); } }
        public string LogFile { get { return Path.Combine(root, "server.log"); } }

        public ServerFixture()
        {
            // The folder must exist before the server is started with its path.
            Directory.CreateDirectory(UpdateFolder);
            server = StandIn.Start(UpdateFolder, LogFile);
            LoadReferences();
            LocRMWithoutWpf();
        }

        /// <summary>
        /// The Models translate through LocRM, whose constructor lists WPF control types (no WPF under Mono): an instance
        /// made without it, with the program's resources
        /// </summary>
        private static void LocRMWithoutWpf()
        {
            // GetUninitializedObject runs neither the constructor nor the field initializers. Only
            // the two fields set below hold values.
            object loc = FormatterServices.GetUninitializedObject(typeof(LocRM));
            typeof(LocRM).GetField("_locRM", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(loc, new System.Resources.ResourceManager("ObreTo.Resource.Language", typeof(LocRM).Assembly));
            // Setting the static field makes LocRM's shared instance this object.
            typeof(LocRM).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, loc);
        }

        /// <summary>
        /// Mono's WCF looks for the config's contract names in the loaded assemblies and fails once on each one that
        /// needs WPF: the assemblies the tests reference are loaded and looked through here, once.
        /// </summary>
        private static void LoadReferences()
        {
            var seen = new HashSet<string>();
            var queue = new Queue<Assembly>(new[] { typeof(ServerFixture).Assembly });
            while (queue.Count > 0)
                foreach (AssemblyName name in queue.Dequeue().GetReferencedAssemblies())
                    if (seen.Add(name.FullName))
                        try { queue.Enqueue(Assembly.Load(name)); } catch (Exception) { }
            // Each failed attempt gets past one more WPF-dependent assembly, so there are at most
            // as many tries as assemblies seen. The loop stops at the first success. Any exception
            // other than ReflectionTypeLoadException propagates.
            for (int i = 0; i < seen.Count; i++)
                try { new ChannelFactory<IGoManagementChannel>("GoManagement").Close(); break; } catch (ReflectionTypeLoadException) { }
        }

        public void Dispose()
        {
            // The server is disposed before the folder is deleted, because it writes the log
            // inside it.
            server.Dispose();
            Directory.Delete(root, true);
        }
    }

    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
