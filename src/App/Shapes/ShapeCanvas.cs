/*
 * Paints shapes, looked up in a ShapeStyle by integer key, onto a white user control and outlines
 * the control with a dashed grey border. The keys come from the handle map when one is set and
 * otherwise from the handle indexes. The handle indexes decide which shapes get the shared default
 * style and which are greyed. Painting writes these styles into the shapes themselves before
 * drawing each visible one. The other fields are plain get/set state; RedrawCanvas, ClearSelection
 * and ResetView reset parts of it and request a repaint.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Shapes
{
    public class ShapeCanvas : UserControl
    {
        IContainer components;
        object owner;
        ShapeStyle style;
        DrawList selection;
        Dictionary<int, int> handleIndexes;
        Dictionary<int, int> handleMap;
        int pressedHandle;
        int gridSize;
        int zoomLevel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ShapeCanvas";
            this.Paint += new PaintEventHandler(this.OnCanvasPaint);
            this.ResumeLayout(false);
        }

        public ShapeCanvas()
        {
            // ResizeRedraw repaints the whole control on resize, so the border drawn at the client
            // edges moves with them.
            this.ResizeRedraw = true;
            this.BackColor = Color.White;
            this.SetPressedHandle(1);
            this.SetGridSize(-1);
            this.InitializeComponent();
        }

        public Dictionary<int, int> GetHandleIndexes()
        {
            return this.handleIndexes;
        }

        public void SetHandleIndexes(Dictionary<int, int> value)
        {
            this.handleIndexes = value;
        }

        public Dictionary<int, int> GetHandleMap()
        {
            return this.handleMap;
        }

        public void SetHandleMap(Dictionary<int, int> value)
        {
            this.handleMap = value;
        }

        public ShapeStyle GetStyle()
        {
            return this.style;
        }

        public void SetStyle(ShapeStyle value)
        {
            this.style = value;
        }

        public DrawList GetSelection()
        {
            return this.selection;
        }

        public void SetSelection(DrawList value)
        {
            this.selection = value;
        }

        public int GetPressedHandle()
        {
            return this.pressedHandle;
        }

        public void SetPressedHandle(int value)
        {
            this.pressedHandle = value;
        }

        public int GetZoomLevel()
        {
            return this.zoomLevel;
        }

        public void SetZoomLevel(int value)
        {
            this.zoomLevel = value;
        }

        public int GetGridSize()
        {
            return this.gridSize;
        }

        public void SetGridSize(int value)
        {
            this.gridSize = value;
        }

        public void RedrawCanvas()
        {
            // Grid size goes back to -1, the value the constructor also sets.
            this.SetGridSize(-1);
            this.Invalidate();
        }

        public void ClearSelection()
        {
            this.SetSelection(null);
            this.Invalidate();
        }

        public void ResetView()
        {
            this.SetPressedHandle(1);
            this.SetGridSize(-1);
            this.Invalidate();
        }

        void OnCanvasPaint(object sender, PaintEventArgs e)
        {
            var graphics = e.Graphics;
            // The handle map, when set, decides which shapes are visited, and the handle indexes
            // then only pick the active ones among them.
            Dictionary<int, int> source = this.handleMap ?? this.handleIndexes;
            if (source != null && this.style != null)
                foreach (int key in source.Keys)
                {
                    ShapeBase shape = this.style[key];
                    if (shape == null)
                        continue;
                    // Keys {1, 2, 3} with handle indexes {2} paint shape 2 in the default style
                    // and shapes 1 and 3 in silver. A null or empty index set paints every shape
                    // in the default style, replacing any colour the shape held.
                    if (this.handleIndexes == null || this.handleIndexes.Count == 0 || this.handleIndexes.ContainsKey(key))
                    {
                        shape.SetFillColor(ShapeBase.GetDefaultColor());
                        shape.SetPenWidth(ShapeBase.GetDefaultPenWidth());
                    }
                    else
                    {
                        // Greying overwrites the shape's colour and pen width; a later paint as
                        // active restores both defaults.
                        shape.SetFillColor(Color.Silver);
                        shape.SetPenWidth(1);
                    }
                    // Hidden shapes still have their style overwritten above; only drawing is
                    // skipped.
                    if (shape.GetIsVisible())
                        shape.Draw(graphics);
                }
            using (Pen borderPen = new Pen(Color.Gray, 1))
            {
                borderPen.DashStyle = DashStyle.Dash;
                // DrawRectangle covers width plus one pixel, so Width - 1 and Height - 1 keep the
                // right and bottom edges inside the control.
                graphics.DrawRectangle(borderPen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            }
        }
    }
}
