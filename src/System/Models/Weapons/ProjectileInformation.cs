using Assets.Scripts.Scenes.Levels.Views;

namespace Assets.Scripts.System.Models.Weapons
{
    /// <summary>
    /// Where a fired projectile comes from: the ship view and ship that fired it, or the feature
    /// (Creator names it) that spawned it; SplashCount limits chains of splash hits.
    /// </summary>
    public class ProjectileInformation
    {
        public SpacecraftView CreatedBy { get; set; }
        public Spacecraft.Spacecraft CreatorSpacecraft { get; set; }
        public Weapon Weapon { get; set; }
        public bool CreatedByFeature { get; set; }
        public string Creator { get; set; }
        public int SplashCount { get; set; }

        public static ProjectileInformation CreateCopy(ProjectileInformation information)
        {
            if (information == null) return null;

            return new ProjectileInformation
            {
                CreatedBy = information.CreatedBy,
                CreatorSpacecraft = information.CreatorSpacecraft,
                Weapon = information.Weapon,
                CreatedByFeature = information.CreatedByFeature,
                Creator = information.Creator,
                SplashCount = information.SplashCount
            };
        }
    }
}
