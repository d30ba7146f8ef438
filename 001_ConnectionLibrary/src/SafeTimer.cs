/*
 * Windows Forms timer subclass that adds no behavior of its own.
 */
using System.Windows.Forms;

namespace ConnectionLibrary
{
    public class SafeTimer : Timer
    {
        public SafeTimer()
            : base()
        {
        }
    }
}
