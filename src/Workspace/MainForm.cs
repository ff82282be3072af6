using System.Windows.Forms;
using App.Shapes;

namespace Workspace
{
    /// <summary>
    /// The main window: a ShapeCanvas that fills it, painting a new ShapeStyle.
    /// </summary>
    public class MainForm : Form
    {
        ShapeCanvas canvas;

        public MainForm()
        {
            this.canvas = new ShapeCanvas();
            this.canvas.Dock = DockStyle.Fill;
            this.canvas.SetStyle(new ShapeStyle());
            this.Controls.Add(this.canvas);
        }
    }
}
