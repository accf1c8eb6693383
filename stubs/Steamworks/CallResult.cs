// Stand-in for Steamworks.NET's CallResult<T>: receives the result of one asynchronous Steam call,
// delivered by SteamAPI.RunCallbacks. Setting a new call drops the one still pending.
namespace Steamworks
{
    public sealed class CallResult<T>
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        private APIDispatchDelegate _func;
        private SteamAPICall_t _call = SteamAPICall_t.Invalid;

        public CallResult(APIDispatchDelegate func = null)
        {
            _func = func;
        }

        public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
        {
            if (func != null)
                _func = func;
            if (_call.m_SteamAPICall != 0)
                SteamAPI.ForgetCall(_call);
            _call = hAPICall;
            if (hAPICall.m_SteamAPICall == 0)
                return;
            SteamAPI.ListenCall(hAPICall, (result, failure) =>
            {
                _call = SteamAPICall_t.Invalid;
                if (_func != null)
                    _func((T)result, failure);
            });
        }
    }
}
