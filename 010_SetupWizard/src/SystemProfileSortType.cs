/*
 * Lists the keys by which system profiles can be sorted.
 */
namespace SetupWizard
{
    public enum SystemProfileSortType
    {
        Name,
        System,
        Category,
        Emulator
    }
}
