// Stand-ins for the plugins: Cardboard (VR view), MediaPlayerCtrl (video player over HTTP),
// GyroController, and the bare UMP and video-hosting types that interfaces name.
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public class Cardboard : MonoBehaviour
{
    public bool VRModeEnabled { get; set; }

    /// <summary>Turns the view, and the head under it, back to straight ahead.</summary>
    public void Recenter() { Straighten(transform); }

    static void Straighten(Transform t)
    {
        t.rotation = Quaternion.identity;
        foreach (Transform child in t) Straighten(child);
    }
}

public class GyroController : MonoBehaviour
{
    public void Reset() { transform.rotation = Quaternion.identity; }
}

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_ERROR { MEDIA_ERROR_NOT_VALID_FOR_PROGRESSIVE_PLAYBACK = 200, MEDIA_ERROR_IO = -1004, MEDIA_ERROR_UNKNOWN = 1 }
    public enum MEDIAPLAYER_STATE { NOT_READY, READY, END, PLAYING, PAUSED, STOPPED, ERROR }

    public delegate void VideoEnd();
    public delegate void VideoReady();
    public delegate void VideoFirstFrameReady();
    public delegate void VideoError(MEDIAPLAYER_ERROR errorCode, MEDIAPLAYER_ERROR errorCodeExtra);

    public VideoReady OnReady;
    public VideoEnd OnEnd;
    public VideoFirstFrameReady OnVideoFirstFrameReady;
    public VideoError OnVideoError;
    public string m_strFileName;

    MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;
    Task<HttpResponseMessage> opening;
    float position;
    int duration;
    bool firstFrame;

    public MEDIAPLAYER_STATE GetCurrentState() { return state; }
    public int GetSeekPosition() { return (int)position; }
    public int GetDuration() { return duration; }

    public void Load(string strFileName)
    {
        m_strFileName = strFileName;
        state = MEDIAPLAYER_STATE.NOT_READY;
        firstFrame = false;
        position = 0;
        opening = Task.Run(() => WWW.Client.GetAsync(strFileName, HttpCompletionOption.ResponseHeadersRead));
    }
    public void UnLoad() { opening = null; state = MEDIAPLAYER_STATE.NOT_READY; duration = 0; position = 0; }
    public void Play() { if (state != MEDIAPLAYER_STATE.NOT_READY && state != MEDIAPLAYER_STATE.ERROR) state = MEDIAPLAYER_STATE.PLAYING; }
    public void Pause() { if (state == MEDIAPLAYER_STATE.PLAYING) state = MEDIAPLAYER_STATE.PAUSED; }
    public void Stop() { if (state != MEDIAPLAYER_STATE.NOT_READY) state = MEDIAPLAYER_STATE.STOPPED; position = 0; }
    public void SetSeekBarValue(float fValue) { position = Math.Clamp(fValue, 0, 1) * duration; }

    /// <summary>
    /// Nothing is decoded or drawn here, unlike the plugin, which plays the video onto a texture.
    /// Once the response headers arrive, the length comes from an X-Content-Duration header (0 when
    /// missing), and the position then advances by frame time in milliseconds.
    /// </summary>
    void Update()
    {
        if (opening != null && opening.IsCompleted)
        {
            Task<HttpResponseMessage> done = opening;
            opening = null;
            if (done.IsFaulted || !done.Result.IsSuccessStatusCode)
            {
                state = MEDIAPLAYER_STATE.ERROR;
                OnVideoError?.Invoke(MEDIAPLAYER_ERROR.MEDIA_ERROR_IO, MEDIAPLAYER_ERROR.MEDIA_ERROR_UNKNOWN);
                return;
            }
            string seconds = done.Result.Headers.TryGetValues("X-Content-Duration", out var values) ? values.First() : "0";
            duration = (int)(float.Parse(seconds, System.Globalization.CultureInfo.InvariantCulture) * 1000);
            state = MEDIAPLAYER_STATE.READY;
            OnReady?.Invoke();
        }
        if (state != MEDIAPLAYER_STATE.PLAYING) return;
        if (!firstFrame) { firstFrame = true; OnVideoFirstFrameReady?.Invoke(); return; }
        position += Time.deltaTime * 1000;
        if (position < duration) return;
        position = duration;
        state = MEDIAPLAYER_STATE.END;
        OnEnd?.Invoke();
    }
}

public class VideoHostingInfo { }

namespace UMP
{
    public class MediaTrackInfo { }
    public class PlayerManagerLogs
    {
        public class PlayerLog { }
    }
}
