/*
 * Runs HTTP downloads as Unity coroutine steps, using hand-written iterators in place of yield
 * methods. One iterator fetches a URL and writes the body to a file, another passes the finished
 * request to a callback, and a third yields 0.1-second waits until the shared isDownloadDone flag
 * turns true. The file iterator sets that flag on every exit of its second step, so the wait
 * iterator can follow it. Whoever creates an iterator must fill its public fields, with state 0,
 * before the first MoveNext.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.Networking;

internal sealed class ImageDownloader : MonoBehaviour
{
    public ImageDownloader()
    {
        isDownloadDone = false;
        cacheFolder = "";
    }


    /// <summary>
    /// Only the constructor sets this to false, so once a file download finishes, later wait
    /// iterators on this instance end at once.
    /// </summary>
    public bool isDownloadDone;
    public string cacheFolder;


    /// <summary>
    /// state 0 is fresh, 1 is suspended after a yield, -1 is running or finished, -2 is disposed;
    /// the other iterators use the same scheme.
    /// </summary>
    private sealed class WaitDelayEnumerator : IEnumerator<object>, IDisposable, IEnumerator
    {
        object IEnumerator<object>.Current { get { return (object)current; } }
        object IEnumerator.Current { get { return (object)current; } }
        void IEnumerator.Reset() { throw new NotSupportedException(); }

        void IDisposable.Dispose() { state = -2; }

        bool IEnumerator.MoveNext()
        {
            if (state != 0 && state != 1) return false;

            state = -1;
            // Checked before yielding, so if the flag is already true the first MoveNext returns
            // false with no wait.
            if (owner.isDownloadDone) return false;

            current = new WaitForSeconds(0.1f);
            state = 1;
            return true;
        }

        public int state;
        public object current;
        public ImageDownloader owner;
    }

    private sealed class DownloadToFileEnumerator : IEnumerator<object>, IDisposable, IEnumerator
    {
        object IEnumerator<object>.Current { get { return (object)current; } }
        object IEnumerator.Current { get { return (object)current; } }
        void IEnumerator.Reset() { throw new NotSupportedException(); }

        void IDisposable.Dispose()
        {
            // Only a request suspended between send and completion is still held here; in other
            // states MoveNext has already disposed it or never made it.
            if (state == 1 && request != null) request.Dispose();
            state = -2;
        }


        bool IEnumerator.MoveNext()
        {
            switch (state)
            {
                case 0:
                    state = -1;
                    request = UnityWebRequest.Get(url);
                    try
                    {
                        current = request.SendWebRequest();
                        state = 1;
                        return true;
                    }
                    finally
                    {
                        // On success state is 1 and the request must live until the next step
                        // reads it; if SendWebRequest threw, state is still -1 and the request is
                        // disposed here.
                        if (state < 0 && request != null) request.Dispose();
                    }

                case 1:
                    state = -1;
                    try
                    {
                        if (request.isNetworkError || request.isHttpError)
                        {
                            owner.isDownloadDone = true;
                            return false;
                        }
                        // FileMode.Create truncates an existing file, so a later download to the
                        // same path replaces it.
                        using (System.IO.FileStream fileStream = new System.IO.FileStream(savePath, System.IO.FileMode.Create))
                        {
                            byte[] bytes = request.downloadHandler.data;
                            fileStream.Write(bytes, 0, bytes.Length);
                            fileStream.Flush();
                        }

                        owner.isDownloadDone = true;
                    }
                    finally
                    {
                        if (request != null) request.Dispose();
                        // Repeated in the finally so the flag turns true even if writing the file
                        // throws, letting waiting coroutines end.
                        owner.isDownloadDone = true;
                    }
                    return false;

                default:
                    return false;
            }
        }

        public int state;
        public object current;
        public string url;
        public string savePath;
        public ImageDownloader owner;
        public UnityWebRequest request;
    }

    private sealed class DownloadWithCallbackEnumerator : IEnumerator<object>, IDisposable, IEnumerator
    {
        object IEnumerator<object>.Current { get { return (object)current; } }
        object IEnumerator.Current { get { return (object)current; } }
        void IEnumerator.Reset() { throw new NotSupportedException(); }

        void IDisposable.Dispose()
        {
            if (state == 1 && request != null) request.Dispose();
            state = -2;
        }

        bool IEnumerator.MoveNext()
        {
            switch (state)
            {
                case 0:
                    state = -1;
                    request = UnityWebRequest.Get(url);
                    try
                    {
                        current = request.SendWebRequest();
                        state = 1;
                        return true;
                    }
                    finally
                    {
                        if (state < 0 && request != null) request.Dispose();
                    }

                case 1:
                    state = -1;
                    try
                    {
                        // The request is disposed as soon as the callback returns, so the callback
                        // must read what it needs and not keep the request. This iterator neither
                        // checks for errors nor sets isDownloadDone.
                        onResponse.Invoke(request);
                    }
                    finally
                    {
                        if (request != null) request.Dispose();
                    }
                    return false;

                default:
                    return false;
            }
        }

        public int state;
        public object current;
        public string url;
        public Action<UnityWebRequest> onResponse;
        public UnityWebRequest request;
    }

}
