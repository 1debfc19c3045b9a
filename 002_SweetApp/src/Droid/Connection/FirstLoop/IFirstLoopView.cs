/*
 * Contract for a view that reports whether it can advance and exposes an error message.
 */
namespace SweetApp.Droid.Connection.FirstLoop
{
    public interface IFirstLoopView
    {
        bool canGoNext();

        string ErrorMessage { get; }
    }
}
