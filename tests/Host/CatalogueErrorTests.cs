using System;
using System.Collections.Generic;
using System.IO;
using Host;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Host
{
    /// <summary>A ship catalogue that cannot be read is reported, and the game still boots into its menu.</summary>
    public class CatalogueErrorTests
    {
        [Theory]
        [InlineData("null")]
        [InlineData("[{\"Name\": \"Mole\",, }")]
        public void AnUnreadableShipCatalogueIsReportedAndTheBootGoesOnToTheMainMenu(string catalogue)
        {
            var root = Path.Combine(Path.GetTempPath(), "catalogue-" + Guid.NewGuid().ToString("N"));
            var resources = Path.Combine(root, "Resources");
            foreach (var file in Directory.GetFiles(Player.ResourcesPath, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(resources, Path.GetRelativePath(Player.ResourcesPath, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            File.WriteAllText(Path.Combine(resources, "Data", "Spacecrafts.json"), catalogue);
            var previousDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", root);
            Player.ResourcesPath = resources;
            var output = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                FreshStart.Start(Program.FirstScene);
                Program.Run(400, new List<InputEvent>());
            }
            finally
            {
                Console.SetOut(output);
                Player.Reset();
                Player.ResourcesPath = null;
                Environment.SetEnvironmentVariable("GAME_DATA_DIR", previousDataDir);
                Directory.Delete(root, true);
            }

            Assert.Contains("Error: Unable to load the spacacrafts json. Check formating.", log.ToString());
            Assert.Contains("scene loaded: MainMenu", log.ToString());
        }
    }
}
