namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// The sprite sorting layers, by the names the renderers use.
    /// </summary>
    public enum SortingLayer
    {
        Default,
        Background,
        Foreground
    }
}
