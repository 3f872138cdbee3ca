namespace PluginInterface
{
    /// <summary>
    /// A plugin that the item page's asset menu offers; its page is shown before Refine is called.
    /// </summary>
    public interface IRefining : IPlugin
    {
        void Refine(int typeID);
    }
}
