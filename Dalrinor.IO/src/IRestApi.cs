namespace Dalrinor.IO
{
    /// <summary>
    /// Marks an interface as a REST endpoint that can be created for a URL.
    /// </summary>
    public interface IRestApi
    {
    }
}
