// Stand-in for the Unity engine (UnityEngine.SceneManagement.Scene): a plain headless replacement, not the engine.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        private readonly int handle;

        internal Scene(int handle)
        {
            this.handle = handle;
        }

        internal int Handle
        {
            get { return handle; }
        }

        public string name
        {
            get { return SceneManager.NameOf(handle); }
        }

        public static bool operator ==(Scene a, Scene b)
        {
            return a.handle == b.handle;
        }

        public static bool operator !=(Scene a, Scene b)
        {
            return a.handle != b.handle;
        }

        public override bool Equals(object other)
        {
            return other is Scene && ((Scene)other).handle == handle;
        }

        public override int GetHashCode()
        {
            return handle;
        }
    }
}
