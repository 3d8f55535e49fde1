// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the device's soft input panel.
// There is no soft keyboard here: Enabled only holds a value.
// Members are the ones the program uses (notes/gaps-compile.md 2.3).
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        public InputPanel(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public bool Enabled { get; set; }
    }
}
