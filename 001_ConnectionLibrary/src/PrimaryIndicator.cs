/*
 * Holds one indicator's status text, button label, index, enabled flag and faulted flag. All are
 * set by the constructor and remain publicly writable.
 */
using System;
using ConnectionLibrary;

namespace ConnectionLibrary
{
    public class PrimaryIndicator
    {
        public string Status;
        public string Label;
        public int Index;
        public bool Enabled;
        public bool Faulted;
        public PrimaryIndicator(string status, string text, int index, bool enabled, bool faulted)
        {
            Status = status;
            Label = text;
            Index = index;
            Enabled = enabled;
            Faulted = faulted;
        }
    }
}
