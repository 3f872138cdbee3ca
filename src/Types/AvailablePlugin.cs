using PluginInterface;

namespace EveMeep3Main.Types
{
    /// <summary>
    /// A loaded plugin and the DLL it came from.
    /// </summary>
    public class AvailablePlugin
    {
        public IPlugin Instance { get; set; }
        public string AssemblyPath { get; set; }
    }
}
