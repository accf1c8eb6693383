namespace Assets.Scripts.System.Features.Perks
{
    public static class PerkConstants
    {
        /// <summary>
        /// The lowest speed the player moves at, whatever perks take off its speed.
        /// </summary>
        public const float SpacecraftMinSpeed = 1f;
    }
}
