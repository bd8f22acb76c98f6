// Stand-in for rapid.Plugins, the plug-in loader that UpdateClient.exe uses and that no registry
// serves. Only the members that the project calls. Each load of the plug-in folder goes into an
// AppDomain of its own, so a reloaded plug-in starts with fresh static state. The domain of the
// previous load is left loaded, not unloaded: under Mono, AppDomain.Unload of a domain whose Windows
// Forms showed a tray icon (NotifyIcon) hangs in, or crashes the process from, its finalizers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace rapid.Plugins
{
    /// <summary>Where the plug-in folder is looked for.</summary>
    public enum PluginSourceEnum
    {
        /// <summary>The plug-in folder below the program's folder.</summary>
        AppPath
    }

    /// <summary>A plug-in application that the host creates, starts and stops.</summary>
    public abstract class PluginApplication : MarshalByRefObject
    {
        /// <summary>The host holds the plug-in across domains for as long as it runs.</summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>The plug-in folder, set by the host.</summary>
        public string BasePath { get; set; }

        public abstract bool StartApplication();

        public abstract bool StopApplication();
    }

    /// <summary>Loads the assemblies of a plug-in folder and creates their classes.</summary>
    public class PluginManager
    {
        private readonly string folder;
        private readonly object reloading = new object();
        private PluginLoader loader;
        private FileSystemWatcher watcher;

        public PluginManager(string folder, bool autoReload)
        {
            this.folder = folder;
            AutoReload = autoReload;
        }

        public PluginSourceEnum PluginSources { get; set; }

        /// <summary>With AutoReload a change in the folder unloads and loads the plug-ins again.</summary>
        public bool AutoReload { get; set; }

        public event EventHandler PluginsReloaded;

        public event EventHandler UnloadingAppdomains;

        private string FolderPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder); }
        }

        public void Start()
        {
            Load();
            if (AutoReload && Directory.Exists(FolderPath))
            {
                watcher = new FileSystemWatcher(FolderPath);
                watcher.Changed += Folder_Changed;
                watcher.Created += Folder_Changed;
                watcher.Deleted += Folder_Changed;
                watcher.Renamed += Folder_Changed;
                watcher.EnableRaisingEvents = true;
            }
        }

        public void Stop()
        {
            if (watcher != null)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
                watcher = null;
            }
        }

        private void Folder_Changed(object sender, FileSystemEventArgs e)
        {
            string ext = Path.GetExtension(e.FullPath).ToLowerInvariant();
            if (ext != ".dll" && ext != ".exe")
                return;
            lock (reloading)
            {
                if (UnloadingAppdomains != null)
                    UnloadingAppdomains(this, EventArgs.Empty);
                Load();
            }
        }

        /// <summary>Loads the folder into a new domain; the plug-ins of the previous one are stopped by the host.</summary>
        private void Load()
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.PrivateBinPath = folder;
            setup.ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            AppDomain domain = AppDomain.CreateDomain("Plugins " + folder, null, setup);
            loader = (PluginLoader)domain.CreateInstanceAndUnwrap(typeof(PluginLoader).Assembly.FullName, typeof(PluginLoader).FullName);
            loader.Load(FolderPath);
            if (PluginsReloaded != null)
                PluginsReloaded(this, EventArgs.Empty);
        }

        /// <summary>Full names of the loaded non-abstract classes that derive from the named type.</summary>
        public string[] GetSubclasses(string baseTypeName)
        {
            return loader.GetSubclasses(baseTypeName);
        }

        /// <summary>Creates the class in the plug-ins' domain; a PluginApplication comes back as a proxy.</summary>
        public object CreateInstance(string typeName, BindingFlags flags, object[] args)
        {
            return loader.CreateInstance(typeName, flags, args);
        }
    }

    /// <summary>Loads the plug-in assemblies inside the plug-ins' domain and creates their classes there.</summary>
    public class PluginLoader : MarshalByRefObject
    {
        private readonly List<Assembly> assemblies = new List<Assembly>();

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Load(string folderPath)
        {
            if (!Directory.Exists(folderPath))
                return;
            foreach (string file in Directory.GetFiles(folderPath))
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (ext != ".dll" && ext != ".exe")
                    continue;
                try
                {
                    assemblies.Add(Assembly.LoadFrom(file));
                }
                catch (BadImageFormatException)
                {
                    // not a .NET assembly
                }
            }
        }

        public string[] GetSubclasses(string baseTypeName)
        {
            List<string> names = new List<string>();
            foreach (Type type in LoadedTypes())
            {
                if (type.IsClass && !type.IsAbstract && DerivesFrom(type, baseTypeName))
                    names.Add(type.FullName);
            }
            return names.ToArray();
        }

        public object CreateInstance(string typeName, BindingFlags flags, object[] args)
        {
            foreach (Type type in LoadedTypes())
            {
                if (type.FullName == typeName)
                    return Activator.CreateInstance(type, flags, null, args, null);
            }
            throw new TypeLoadException(typeName);
        }

        private static bool DerivesFrom(Type type, string baseTypeName)
        {
            for (Type t = type.BaseType; t != null; t = t.BaseType)
            {
                if (t.FullName == baseTypeName)
                    return true;
            }
            return false;
        }

        private IEnumerable<Type> LoadedTypes()
        {
            List<Type> types = new List<Type>();
            foreach (Assembly assembly in assemblies)
            {
                try
                {
                    types.AddRange(assembly.GetTypes());
                }
                catch (ReflectionTypeLoadException ex)
                {
                    foreach (Type t in ex.Types)
                        if (t != null) types.Add(t);
                }
            }
            return types;
        }
    }
}
