/*
 * Four landing states; None is zero, so it is the default.
 */
namespace SyroVia.ViewModels
{
    public enum LandingViewModelState
    {
        None,
        NoRecordsAndNoCreate,
        NoRecordsAndCreate,
        MultipleRecordsAndNoDefault
    }
}
