// Stand-in for Steamworks.NET's GameOverlayActivated_t: raised when the Steam overlay opens (1) or closes (0).
namespace Steamworks
{
    public struct GameOverlayActivated_t
    {
        public byte m_bActive;
    }
}
