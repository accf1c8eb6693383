/*
 * Options for the visual effect of a point effector. They give whether it attracts or repels and
 * how large its radius is.
 */
namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class PointEffectorFxViewConfigOptions : GameObjectConfigurationOptions
    {
        public PointEffectorFxViewConfigOptions()
        {
        }

        /// <summary>
        /// These two values are the choices stored in FxDirection.
        /// </summary>
        public enum PointEffectorFxMode
        {
            Attracting,
            Repelling
        }

        public PointEffectorFxMode FxDirection { get; set; }
        public float Radius { get; set; }
    }
}
