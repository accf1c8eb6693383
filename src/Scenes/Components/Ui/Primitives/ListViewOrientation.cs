namespace Assets.Scripts.Scenes.Components.Ui.Primitives
{
    /// <summary>
    /// The direction in which a panel lines up its elements.
    /// </summary>
    public enum ListViewOrientation
    {
        Vertical,
        Horizontal
    }
}
