/*
 * Names three border styles for a notation view: none, fat or thin.
 */
namespace SweetApp.Droid.Components
{
    public enum NotationViewType
    {
        NoBorder, FatBorder, ThinBorder
    }
}
