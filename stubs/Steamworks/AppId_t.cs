// Stand-in for Steamworks.NET's AppId_t: a Steam application (or DLC) id.
namespace Steamworks
{
    public struct AppId_t
    {
        public uint m_AppId;

        public AppId_t(uint value)
        {
            m_AppId = value;
        }
    }
}
