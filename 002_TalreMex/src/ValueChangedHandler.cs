namespace TalreMex
{
    /// <summary>
    /// Raised by a slider when the user has moved it to a new value.
    /// </summary>
    public delegate void ValueChangedHandler(float value);
}
