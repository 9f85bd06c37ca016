// Stand-in for the BSE.Windows.Forms splitter: a plain WinForms splitter that also accepts a
// transparent BackColor, as its callers set one.
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    public class Splitter : System.Windows.Forms.Splitter
    {
        public Splitter()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
