/*
 * Selects which of three legal documents is meant; the values default to 0, 1 and 2.
 */
namespace SweetApp.UI
{
    public enum LegalType
    {
        TOS,
        Mentions,
        Confidential
    }
}
