/*
 * Contract for one video-hosting link parser; a manager picks the parser whose signatures match a
 * link, then runs its coroutines to get results.
 */
using System.Collections;

interface IVideoHosting
{
    string GetVideoParserName();

    // This method will be called by VideoUrlParser manager,
    // the parser with a matching url signature will be selected for parsing this url.
    string[] GetVideoParserSignatures();

    // Method will try to clean incoming not normalized url.
    bool TryNormalizeUrl(string url, out string normalizedUrl);

    /// <summary>
    /// Runs as a coroutine, so results arrive only through doneAction or errorAction, not a return
    /// value.
    /// </summary>
    IEnumerator Parse(string url, System.Action<string, VideoHostingInfo[]> doneAction, System.Action<string> errorAction);

    // Decryption of the current download url with token embedded.
    IEnumerator DecryptDownloadUrl(VideoHostingInfo videoInfo, System.Action<VideoHostingInfo> completeCallback);
}
