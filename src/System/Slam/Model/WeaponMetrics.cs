/*
 * Declares a weapon metrics type that holds no data and has no behavior.
 */
namespace Assets.Scripts.System.Slam.Model
{
    public class WeaponMetrics
    {
        public WeaponMetrics()
        {
        }
    }
}
