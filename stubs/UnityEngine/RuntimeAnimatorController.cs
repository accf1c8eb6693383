// Stand-in for the Unity engine (UnityEngine.RuntimeAnimatorController): a plain headless replacement, not the
// engine. The controller asset's state machine is engine data that isn't written; this is a blank placeholder.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }
}
