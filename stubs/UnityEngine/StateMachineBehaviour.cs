// Stand-in for the Unity engine (UnityEngine.StateMachineBehaviour): a plain headless replacement, not the engine.
// No animator state machine runs here: these callbacks run only where the host or a test calls them.
namespace UnityEngine
{
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
