using System.Drawing;

namespace PluginInterface
{
    /// <summary>
    /// What every plugin class offers. PluginServices creates one instance of each public class that
    /// implements this from the DLLs in the plugins folder.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }

        /// <summary>
        /// Read with new Version(...), so it must have that form, e.g. "1.0.0.0".
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Other files the plugin needs, or null.
        /// </summary>
        string[] RequiredFiles { get; }

        Image TabIcon { get; }

        /// <summary>
        /// The page shown in the plugin's tab.
        /// </summary>
        EveMeep3Main.IPageInterface MainPage { get; }
    }
}
