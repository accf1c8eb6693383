/*
 * Names the target operating system as a compile-time string constant.
 */
namespace Assets.Scripts.System.PlatformBuild.Os
{
    public class OperatingSystemConstants
    {
        public const string OperatingSystem = "Windows";
    }
}
