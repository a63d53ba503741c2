// Stands in for ComponentOne C1Input (namespace C1.Win.C1Input): C1TextBox, C1Button and C1PictureBox,
// which the program uses as the plain Windows Forms TextBox, Button and PictureBox.
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1TextBox : TextBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class C1Button : Button
    {
    }

    /// <summary>PictureBox already implements ISupportInitialize.</summary>
    public class C1PictureBox : PictureBox
    {
    }
}
