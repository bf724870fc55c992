// C#, WinForms program to Draw Rounded border  
// using GraphicsPath class   
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace norrotix.OnsitePaymentClient
{
    public class RoundedBorders
    {
        // This function returns a rounded rectangular path 
        // i.e, changes the extremes of the ractangle into 
        // rounded corners. 
        public static GraphicsPath GetRoundPath(RectangleF Rect, int radius)
        {
            // radius is used as the width and height of each corner arc's bounding box, so the
            // visible corner radius is r2, and each straight edge starts and ends r2 in from the
            // corners. Example: a 100x40 rectangle with radius 10 gives 10x10 arcs and a top edge
            // from x=5 to x=95.
            float r2 = radius / 2f;
            GraphicsPath GraphPath = new GraphicsPath();

            // The arcs run clockwise from the top-left corner, each followed by the edge to the
            // next corner, and CloseFigure joins the last edge back to the start.
            GraphPath.AddArc(Rect.X, Rect.Y, radius, radius, 180, 90);
            GraphPath.AddLine(Rect.X + r2, Rect.Y, Rect.Width - r2, Rect.Y);

            GraphPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y, radius, radius, 270, 90);
            GraphPath.AddLine(Rect.Width, Rect.Y + r2, Rect.Width, Rect.Height - r2);

            GraphPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y + Rect.Height - radius, radius, radius, 0, 90);
            GraphPath.AddLine(Rect.Width - r2, Rect.Height, Rect.X + r2, Rect.Height);

            GraphPath.AddArc(Rect.X, Rect.Y + Rect.Height - radius, radius, radius, 90, 90);
            GraphPath.AddLine(Rect.X, Rect.Height - r2, Rect.X, Rect.Y + r2);

            GraphPath.CloseFigure();

            return GraphPath;
        }

        public class RoundedButton : Button
        {
            // Properties
            private Color RoundedColor { get; set; }
            /// <summary>
            /// Holds the enabled BackColor while the button is disabled so it can be put back; null
            /// means nothing is saved.
            /// </summary>
            private Color? enabledBackColor;

            public RoundedButton()
            {
                RoundedColor = Color.DeepSkyBlue;
                SetStyle(ControlStyles.UserPaint, true);
            }
            public RoundedButton(Color roundedColor)
            {
                RoundedColor = roundedColor;
                SetStyle(ControlStyles.UserPaint, true);
            }

            // This code gets called for paint command for the button   
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Color borderColor = RoundedColor;
                // Disabling saves the current BackColor once and switches to dark blue; the first
                // paint after re-enabling restores the saved color and clears it.
                if (!Enabled)
                {
                    borderColor = Color.DarkBlue;
                    if (enabledBackColor == null)
                        enabledBackColor = this.BackColor;
                    this.BackColor = borderColor; // Set the Button background color to dark blue when disabled
                }
                else if (enabledBackColor != null)
                {
                    this.BackColor = enabledBackColor.Value;
                    enabledBackColor = null;
                }
                using (GraphicsPath GrPath =
                    RoundedBorders.GetRoundPath(new RectangleF(0, 0, Width, Height), 10))
                {
                    // Region clips the control to the rounded path, so nothing is drawn at the
                    // square corners.
                    Region = new Region(GrPath);

                    using (var pen = new Pen(borderColor, 4))
                    {
                        e.Graphics.SmoothingMode = SmoothingMode.None;
                        // Inset alignment keeps the 4-pixel border inside the path, where the
                        // Region clip cannot cut it off.
                        pen.Alignment = PenAlignment.Inset;
                        e.Graphics.DrawPath(pen, GrPath);

                        if (!Enabled)
                        {
                            // When disabled, the text is drawn again in white and centred by
                            // measuring it. Example: a 60x20 string on a 100x40 button starts at
                            // (20, 10).
                            SizeF size = e.Graphics.MeasureString(Text, Font);
                            SizeF btnSize = (SizeF)this.Size;

                            //Start position of the button text vertically and horizontal
                            PointF point = new PointF((btnSize.Width - size.Width) / 2, (btnSize.Height - size.Height) / 2);
                            e.Graphics.DrawString(Text, Font, Brushes.White, point);
                        }
                    }
                }
                UseVisualStyleBackColor = false;
            }
        }
    }
}
