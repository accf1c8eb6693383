/*
 * Turns a localised multi-line description into a bulleted list. The base class sets the text
 * first, then each line gets a coloured bullet line placed above it.
 */
using System.Linq;
using System.Text;
using Assets.Scripts.System.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.LostGalaxy
{
    public class DescTextSetter : StringResourceTextSetter
    {
        protected override void UpdateLanguageSpecificComponents()
        {
            // Must run first, because the split below works on the localised text that the base
            // call writes.
            base.UpdateLanguageSpecificComponents();

            // Empty text still gives one empty entry, so the result is a single bullet followed by
            // a blank line.
            var strings = _textComponent.text.Split('\n').ToList();

            var builder = new StringBuilder();

            foreach (var str in strings)
            {
                builder.AppendLine("<size=27><color=#D60658FF>•</color></size>");
                // AppendLine puts the bullet and the text on separate lines and adds a newline
                // after the final entry.
                builder.AppendLine(str);
            }

            _textComponent.text = builder.ToString();
        }
    }
}
