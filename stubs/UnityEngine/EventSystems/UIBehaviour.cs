// Stand-in for the Unity engine (UnityEngine.EventSystems.UIBehaviour): a plain headless replacement, not the engine.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
