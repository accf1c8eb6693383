// Stand-in for the Unity engine (UnityEngine.UI.BaseMeshEffect): a plain headless replacement, not the engine.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : UIBehaviour
    {
    }
}
