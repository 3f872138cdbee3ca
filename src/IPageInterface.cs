/*
 * Contract for page content hosted in a PageContentPanel: initialized with its parent, later
 * closed.
 */
using EveMeep3Main.UserControls;

namespace EveMeep3Main
{
    public interface IPageInterface
    {
        void Initialize(PageContentPanel Parent);
        void Close();
    }
}
