namespace TalreMex
{
    /// <summary>
    /// Raised by a live edit box when the user has accepted the edited text.
    /// </summary>
    public delegate void AcceptChangesHandler(object sender, string text);
}
