/*
 * Dictionary mapping one GameObject to another, with no added members.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models
{
    public class BackgroundMapper : Dictionary<GameObject, GameObject>
    {
    }
}
