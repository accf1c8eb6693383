namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// Marks perks that act on property changes of an observed source instead of once on
    /// activation.
    /// </summary>
    public interface IObservablePerk : IPerk
    {
    }
}
