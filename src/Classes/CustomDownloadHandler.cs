using CefSharp;

namespace BelroMex.Classes
{
    /// <summary>
    /// Lets a download go on, asking the user where to save it.
    /// </summary>
    public class CustomDownloadHandler : IDownloadHandler
    {
        public void OnBeforeDownload(string suggestedFileName, IBeforeDownloadCallback callback)
        {
            callback.Continue(suggestedFileName, true);
        }
    }
}
