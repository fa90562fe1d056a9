/*
 * Internal contract exposing a view's InactivityView through a read-only property.
 */
namespace SyroVia.Views
{
    internal interface IInteractiveView
    {
        InactivityView InactivityView { get; }
    }
}
