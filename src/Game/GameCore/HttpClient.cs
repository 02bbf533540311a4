/*
 * Sends form posts off the calling thread and hands each answer back through a queue that Update
 * drains. post counts the request as pending and starts send on the thread pool. send awaits the
 * shared System.Net.Http client and enqueues a closure holding ok and the text. Update takes the
 * whole queue under the lock and runs each callback, counting it down. Callbacks run only when
 * Update is called, and on the thread that calls it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Game.GameCore
{
    /// <summary>
    /// Posts form fields (application/x-www-form-urlencoded) and queues each answer; Update runs the
    /// queued callbacks on the main thread, once a frame. Pending counts the requests whose callback
    /// has not run yet.
    /// </summary>
    public class HttpClient
    {
        private static HttpClient instance;
        /// <summary>
        /// One System.Net.Http.HttpClient is shared by every instance and every request, so
        /// connections are reused rather than opened for each post.
        /// </summary>
        private static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient();
        /// <summary>
        /// send fills this from worker threads and Update empties it; every access goes through
        /// lock(done).
        /// </summary>
        private readonly Queue<Action> done = new Queue<Action>();
        /// <summary>
        /// Only post and Update change this, never a worker thread, so it needs no lock while both
        /// are called from one thread.
        /// </summary>
        private int pending;

        public static HttpClient getInstance()
        {
            if (instance == null)
            {
                instance = new HttpClient();
            }
            return instance;
        }

        public int Pending
        {
            get { return pending; }
        }

        /// <summary>
        /// cb(true, body) on a 2xx answer, else cb(false, status or error text).
        /// </summary>
        public void post(string url, Hashtable form, Action<bool, string> cb)
        {
            var fields = new List<KeyValuePair<string, string>>();
            foreach (DictionaryEntry item in form)
            {
                // A null value is sent as an empty string. Other keys and values go through
                // ToString, so an int 5 is sent as "5".
                fields.Add(new KeyValuePair<string, string>(item.Key.ToString(), item.Value == null ? "" : item.Value.ToString()));
            }
            // The request is counted before the task starts, so Pending already includes it when
            // post returns.
            pending++;
            Task.Run(() => send(url, new System.Net.Http.FormUrlEncodedContent(fields), cb));
        }

        private async Task send(string url, System.Net.Http.HttpContent content, Action<bool, string> cb)
        {
            bool ok = false;
            string result;
            try
            {
                var response = await http.PostAsync(url, content);
                // The body is read even on a failed status, so a non-2xx result carries the
                // server's text.
                result = await response.Content.ReadAsStringAsync();
                ok = response.IsSuccessStatusCode;
                // For example, a 404 with body "nope" gives cb(false, "404 nope").
                if (!ok) result = (int) response.StatusCode + " " + result;
            }
            catch (Exception e)
            {
                // A failed send or read leaves ok false and passes the exception message as the
                // result.
                result = e.Message;
            }
            // The callback is not run here: it waits in the queue for the next Update.
            lock (done) done.Enqueue(() => cb(ok, result));
        }

        public void Update()
        {
            Action[] callbacks;
            lock (done)
            {
                // Copying and clearing under the lock lets the callbacks run outside it, so
                // workers are not blocked meanwhile. Answers that arrive during the loop wait for
                // the next Update.
                callbacks = done.ToArray();
                done.Clear();
            }
            foreach (var callback in callbacks)
            {
                // The count drops before the callback runs, so a callback that throws is still
                // counted down.
                pending--;
                try
                {
                    callback();
                }
                catch (Exception e)
                {
                    Debug.LogError("http callback: " + e);
                }
            }
        }
    }
}
