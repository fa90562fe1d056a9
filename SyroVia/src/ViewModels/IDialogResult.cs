namespace SyroVia.ViewModels
{
    /// <summary>
    /// The data a dialog hands back to whoever opened it.
    /// </summary>
    public interface IDialogResult
    {
    }
}
