/*
 * Declares a settings class that adds no members, so it behaves exactly like LVCommonSettings.
 */
namespace RaltaLia.GarmeTec  
{
    public class GarmeTecModuleSettings : LVCommonSettings  
    {


        #region CONSTRUCTORS
        public GarmeTecModuleSettings()
        {

        }

        #endregion CONSTRUCTORS

        #region GETTERS AND SETTERS

        #endregion GETTERS AND SETTERS
        #region METHODS

        #endregion
    }
}
