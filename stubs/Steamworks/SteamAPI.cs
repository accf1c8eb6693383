// Stand-in for Steamworks.NET's SteamAPI (the Steam client API): there is no Steam client here.
// The stand-in client starts when SteamManager asks for it; call results and callbacks posted by the
// other stand-in interfaces are delivered by RunCallbacks on a later frame than the one they were made in.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        private sealed class PendingCall
        {
            public int Frame;
            public object Result;
        }

        private sealed class PostedCallback
        {
            public int Frame;
            public object Payload;
        }

        private static ulong s_nextCall = 1;
        private static readonly Dictionary<ulong, PendingCall> s_calls = new Dictionary<ulong, PendingCall>();
        private static readonly Dictionary<ulong, Action<object, bool>> s_callHandlers = new Dictionary<ulong, Action<object, bool>>();
        private static readonly List<PostedCallback> s_posted = new List<PostedCallback>();
        private static readonly List<Action<object>> s_callbacks = new List<Action<object>>();

        internal static bool IsRunning { get; private set; }

        /// <summary>
        /// Always succeeds in this stub, unlike Steamworks.NET, whose Init returns false when no
        /// Steam client is running.
        /// </summary>
        public static bool Init()
        {
            IsRunning = true;
            return true;
        }

        public static void Shutdown()
        {
            IsRunning = false;
            s_calls.Clear();
            s_callHandlers.Clear();
            s_posted.Clear();
        }

        /// <summary>Delivers the call results and callbacks made on an earlier frame.</summary>
        public static void RunCallbacks()
        {
            if (!IsRunning)
                return;
            int frame = UnityEngine.Time.frameCount;

            var dueCalls = new List<KeyValuePair<ulong, PendingCall>>();
            foreach (var call in s_calls)
                if (call.Value.Frame < frame)
                    dueCalls.Add(call);
            foreach (var call in dueCalls)
            {
                s_calls.Remove(call.Key);
                Action<object, bool> handler;
                if (s_callHandlers.TryGetValue(call.Key, out handler))
                {
                    s_callHandlers.Remove(call.Key);
                    // Call results here always arrive with bIOFailure false, while Steamworks.NET
                    // passes true when the call failed.
                    handler(call.Value.Result, false);
                }
            }

            var duePosts = s_posted.FindAll(p => p.Frame < frame);
            s_posted.RemoveAll(p => p.Frame < frame);
            foreach (var post in duePosts)
                foreach (var callback in s_callbacks.ToArray())
                    callback(post.Payload);
        }

        internal static SteamAPICall_t QueueCall(object result)
        {
            var handle = new SteamAPICall_t(s_nextCall++);
            s_calls[handle.m_SteamAPICall] = new PendingCall { Frame = UnityEngine.Time.frameCount, Result = result };
            return handle;
        }

        internal static void ListenCall(SteamAPICall_t call, Action<object, bool> handler)
        {
            s_callHandlers[call.m_SteamAPICall] = handler;
        }

        internal static void ForgetCall(SteamAPICall_t call)
        {
            s_callHandlers.Remove(call.m_SteamAPICall);
        }

        internal static void Post(object payload)
        {
            s_posted.Add(new PostedCallback { Frame = UnityEngine.Time.frameCount, Payload = payload });
        }

        internal static void AddCallback(Action<object> callback)
        {
            s_callbacks.Add(callback);
        }

        internal static void RemoveCallback(Action<object> callback)
        {
            s_callbacks.Remove(callback);
        }
    }
}
