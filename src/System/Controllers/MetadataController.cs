namespace Assets.Scripts.System.Controllers
{
    /// <summary>
    /// Gives the catalogues that describe the game (the spacecraft list) to those who only read
    /// them.
    /// </summary>
    public class MetadataController
    {
        [Inject]
        public SpacecraftController SpacecraftController { get; set; }
    }
}
