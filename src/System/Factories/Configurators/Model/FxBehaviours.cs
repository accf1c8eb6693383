namespace Assets.Scripts.System.Factories.Configurators.Model
{
    /// <summary>
    /// How an effect icon moves once spawned.
    /// </summary>
    public enum FxBehaviours
    {
        Radial,
        Upwards,
        FadeToTarget
    }
}
