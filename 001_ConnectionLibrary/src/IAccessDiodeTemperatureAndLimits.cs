/*
 * Exposes a diode's temperature, as text in a given or default scale or as a Temperature, plus its
 * low and high limits.
 */
namespace ConnectionLibrary
{
    public interface IAccessDiodeTemperatureAndLimits
    {
        Temperature DiodeTemperatureLimitLow_AsTemp { get; }
        Temperature DiodeTemperatureLimitHigh_AsTemp { get; }

        string GetDiodeTemperature(Temperature.Scale scale);
        string GetDiodeTemperature();
        string DiodeTemperature { get; }
        Temperature DiodeTemperature_AsTemp { get; }
    }
}
