using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Host;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Host
{
    /// <summary>A ship catalogue that cannot be read is reported, and the game still boots into its menu and saves its profile at quit.</summary>
    public class CatalogueErrorTests : HostedSceneTests
    {
        [Theory]
        [InlineData("null")]
        [InlineData("[{\"Name\": \"Mole\",, }")]
        public void AnUnreadableShipCatalogueIsReportedAndTheBootGoesOnToTheMainMenu(string catalogue)
        {
            var resources = Path.Combine(DataDir, "Resources");
            foreach (var file in Directory.GetFiles(Player.ResourcesPath, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(resources, Path.GetRelativePath(Player.ResourcesPath, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            File.WriteAllText(Path.Combine(resources, "Data", "Spacecrafts.json"), catalogue);
            Player.ResourcesPath = resources;
            var output = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                Start(Program.FirstScene);
                Program.Run(400, new List<InputEvent>());
                Program.Close();
            }
            finally
            {
                Console.SetOut(output);
                Player.ResourcesPath = null;
            }

            Assert.Contains("Error: Unable to load the spacacrafts json. Check formating.", log.ToString());
            Assert.Contains("+MainMenu", SceneChanges);
            // The boot's views are injected all the same: nothing else throws, and the profile is saved at quit.
            Assert.Single(Regex.Matches(log.ToString(), "(?m)^Exception: "));
            Assert.True(File.Exists(Path.Combine(DataDir, "stellarnet.json")));
        }
    }
}
