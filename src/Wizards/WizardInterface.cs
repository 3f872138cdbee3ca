/*
 * Contracts between wizard pages, which report title and size, and the window that switches
 * between or closes them.
 */
namespace EveMeep3Main.Wizards
{
    public interface WizardInterface
    {
        string PageTitle { get; }
        int PageWidth { get; }
        int PageHeight { get; }
        WizardWindow WizardParent { set; }
    }
    public interface WizardWindow
    {
        void CloseWizard();
        void Switch(WizardInterface uc);
    }
}
