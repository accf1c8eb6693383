namespace Assets.Scripts.System.Behaviours
{
    /// <summary>
    /// Something that can be shaken, such as the main camera.
    /// </summary>
    public interface IShakingBehaviour
    {
        void StartShake(CamShakeConfig config);
    }
}
