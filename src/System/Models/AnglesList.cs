/*
 * A list of float angles with no members of its own.
 */
#region

using System.Collections.Generic;

#endregion

namespace Assets.Scripts.System.Models
{
    public class AnglesList : List<float>
    {
    }
}
