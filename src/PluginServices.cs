using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EveMeep3Main.Types;
using PluginInterface;

namespace EveMeep3Main
{
    /// <summary>
    /// Finds and holds the plugins.
    /// </summary>
    public class PluginServices
    {
        private AvailablePlugins m_availablePlugins = new AvailablePlugins();

        public AvailablePlugins AvailablePlugins
        {
            get { return m_availablePlugins; }
        }

        /// <summary>
        /// Replaces the list with one instance of every public, non-abstract class implementing
        /// IPlugin in the folder's DLLs. A DLL or class that fails to load is skipped; a missing
        /// folder gives an empty list.
        /// </summary>
        public void FindPlugins(string folder)
        {
            m_availablePlugins.Clear();
            if (!Directory.Exists(folder)) return;
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Type t in types)
                {
                    if (!t.IsPublic || !t.IsClass || t.IsAbstract || !typeof(IPlugin).IsAssignableFrom(t)) continue;
                    try
                    {
                        m_availablePlugins.Add(new AvailablePlugin
                        {
                            Instance = (IPlugin)Activator.CreateInstance(t),
                            AssemblyPath = file
                        });
                    }
                    catch (Exception e)
                    {
                        Core.NotificationLog.RaiseNotifyEvent(this, "Plugins", Core.NotificationLog.NotificationLevel.Warn,
                            "Plugin " + t.FullName + " could not be created: " + e.Message);
                    }
                }
            }
        }
    }
}
