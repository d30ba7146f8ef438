using System.Windows.Forms;
using Xunit;
public class Smoke { [Fact] public void Box() { using (var t = new TextBox()) Assert.NotNull(t.Handle.ToString()); } }
