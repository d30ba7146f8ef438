/*
 * Exposes a device's internal temperature as text, in a given or default scale, or as a
 * Temperature.
 */
namespace ConnectionLibrary
{
    public interface IAccessInternalTemperature
    {
        #region Internal Temperature
        string GetInternalTemperature(Temperature.Scale scale);
        string GetInternalTemperature();
        string InternalTemperature { get; }
        Temperature InternalTemperature_AsTemp { get; }
        #endregion

    }
}
