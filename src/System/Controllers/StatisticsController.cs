/*
 * Meets the data-controller contract with empty Load and Save methods, so calling either one has
 * no effect.
 */
using Assets.Scripts.IOToolkit.ComponentModel;

namespace Assets.Scripts.System.Controllers
{
    public class StatisticsController : IDataController
    {
        #region Implementation of IDataController

        public void Load()
        {

        }

        public void Save()
        {

        }

        #endregion
    }
}
