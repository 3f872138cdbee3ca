using System.Collections.Generic;

namespace EveMeep3Main.Types
{
    public class AvailablePlugins : List<AvailablePlugin>
    {
        /// <summary>
        /// The first plugin with that name, else null.
        /// </summary>
        public AvailablePlugin Find(string name)
        {
            foreach (AvailablePlugin ap in this)
            {
                if (ap.Instance.Name == name) return ap;
            }
            return null;
        }
    }
}
