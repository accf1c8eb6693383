/*
 * Formation settings holding a list of per-part hive configurations; the list starts empty rather
 * than null.
 */
using System.Collections.Generic;

namespace Assets.Scripts.System.Level.Model
{
    public class HiveAgglomerateFormationConfiguration : FormationConfiguration
    {
        public List<HiveAgglomerateSingleConfiguration> SingleTurretsConfiguration
            = new List<HiveAgglomerateSingleConfiguration>();
    }
}
