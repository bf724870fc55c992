/*
 * Draws a flat WinForms button with a 5-pixel painted border that looks raised while released and
 * sunken while a mouse button is held. The mouse handlers flip a shared flag and call Invalidate,
 * so OnPaint redraws with the matching border style.
 */
using System.Drawing;
using System.Windows.Forms;

namespace norrotix.OnsitePaymentClient
{
    public partial class ThreeDButton : Button
    {
        /// <summary>
        /// Read by OnPaint to choose outset or inset; only the mouse handlers change it.
        /// </summary>
        private bool buttonDown = false;

        public ThreeDButton()
        {
            InitializeComponent();
            SetDisplayDefaults();
        }

        public void SetDisplayDefaults()
        {
            // A zero flat border leaves the painted 5-pixel border as the only edge.
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = SystemColors.ControlLight;
            this.FlatStyle = FlatStyle.Flat;
            this.Font = new Font("Segoe UI", 24F, FontStyle.Regular, GraphicsUnit.Point);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base paints first, so the border is drawn on top of it.
            base.OnPaint(pe);
            if (!buttonDown)
            {
                ControlPaint.DrawBorder(pe.Graphics, ClientRectangle,
                SystemColors.ControlLightLight, 5, ButtonBorderStyle.Outset,
                SystemColors.ControlLightLight, 5, ButtonBorderStyle.Outset,
                SystemColors.ControlLightLight, 5, ButtonBorderStyle.Outset,
                SystemColors.ControlLightLight, 5, ButtonBorderStyle.Outset);
            }
            else
            {
                ControlPaint.DrawBorder(pe.Graphics, ClientRectangle,
                SystemColors.ControlLightLight, 5, ButtonBorderStyle.Inset,
                SystemColors.ControlLightLight, 5, ButtonBorderStyle.Inset,
                SystemColors.ControlLightLight, 5, ButtonBorderStyle.Inset,
                SystemColors.ControlLightLight, 5, ButtonBorderStyle.Inset);
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            buttonDown = true;
            // Requests a repaint; without it the border keeps its old style until something else
            // repaints.
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            buttonDown = false;
            Invalidate();
        }
    }
}
