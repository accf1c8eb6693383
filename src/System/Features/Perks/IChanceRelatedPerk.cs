namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// Marks perks whose effect rests on chance; HealthPerChanceRelatedPerkBase counts them.
    /// </summary>
    public interface IChanceRelatedPerk : IPerk
    {
    }
}
