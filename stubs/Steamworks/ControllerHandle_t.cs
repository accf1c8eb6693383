// Stand-in for Steamworks.NET's ControllerHandle_t: the handle of a connected Steam controller.
namespace Steamworks
{
    public struct ControllerHandle_t
    {
        public ulong m_ControllerHandle;
    }
}
