// Stand-in for Steamworks.NET's SteamAPICall_t: the handle of an asynchronous Steam call.
namespace Steamworks
{
    public struct SteamAPICall_t
    {
        public static readonly SteamAPICall_t Invalid = new SteamAPICall_t(0);

        public ulong m_SteamAPICall;

        public SteamAPICall_t(ulong value)
        {
            m_SteamAPICall = value;
        }
    }
}
