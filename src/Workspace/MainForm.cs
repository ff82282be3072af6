using System.Windows.Forms;
using App.Shapes;

namespace Workspace
{
    /// <summary>
    /// The main window: a ShapeCanvas that fills it, painting a new ShapeStyle, with a marquee
    /// selector following the mouse on it.
    /// </summary>
    public class MainForm : Form
    {
        ShapeCanvas canvas;
        MarqueeSelector selector;

        public MainForm()
        {
            this.canvas = new ShapeCanvas();
            this.canvas.Dock = DockStyle.Fill;
            this.canvas.SetStyle(new ShapeStyle());
            this.selector = new MarqueeSelector();
            this.canvas.MouseDown += (sender, e) => this.selector.HandleMouseDown(this.canvas, e);
            this.canvas.MouseMove += (sender, e) => this.selector.HandleMouseMove(this.canvas, e);
            this.canvas.MouseUp += (sender, e) => this.selector.HandleMouseUp(this.canvas, e);
            this.Controls.Add(this.canvas);
        }
    }
}
