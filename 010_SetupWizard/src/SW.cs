/*
 * Enums choosing how the wizard runs and which setup type it targets.
 */
namespace SetupWizard
{
    public enum WizardMode
    {
        Basic,
        Advanced,
        Custom,
        Search
    }

    public enum WizardType
    {
        GameEx,
        GameExEvo,
        PinballX
    }       
}
