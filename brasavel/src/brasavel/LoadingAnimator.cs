/*
 * Draws one shared loading image, centered, over any number of controls by hooking their Paint
 * event. Wire and UnWire keep a static list of the hooked controls. Animation of the image is
 * stopped only when the last control is unwired. Each frame change invalidates the wired controls
 * on their own threads, and each paint advances the image to its current frame before drawing it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace brasavel
{
    /// <summary>
    /// Индикатор загрузки поверх элемента: Wire рисует (анимированное) изображение
    /// loader_transparent по центру элемента, UnWire убирает его.
    /// </summary>
    public static class LoadingAnimator
    {
        /// <summary>
        /// Prevents wiring a control twice, which would attach Control_Paint twice.
        /// </summary>
        private static readonly List<Control> wiredControls = new List<Control>();
        private static Image image;

        private static Image Image
        {
            // The image is loaded on first use and then reused, so Animate and StopAnimate always
            // receive the same Image object.
            get { return image ?? (image = Properties.Resources.loader_transparent); }
        }

        public static void Wire(Control control)
        {
            if (control == null || wiredControls.Contains(control))
            {
                return;
            }
            wiredControls.Add(control);
            control.Paint += Control_Paint;
            if (ImageAnimator.CanAnimate(Image))
            {
                ImageAnimator.Animate(Image, OnFrameChanged);
            }
            control.Invalidate();
        }

        public static void UnWire(Control control)
        {
            if (control == null || !wiredControls.Remove(control))
            {
                return;
            }
            control.Paint -= Control_Paint;
            // Stops the animation only when no wired control remains.
            if (wiredControls.Count == 0 && ImageAnimator.CanAnimate(Image))
            {
                ImageAnimator.StopAnimate(Image, OnFrameChanged);
            }
            control.Invalidate();
        }

        private static void OnFrameChanged(object sender, EventArgs e)
        {
            // The list is copied with ToArray because this callback runs on ImageAnimator's own
            // thread while Wire and UnWire may change the list.
            foreach (Control control in wiredControls.ToArray())
            {
                if (control.IsHandleCreated && !control.IsDisposed)
                {
                    // BeginInvoke hands Invalidate to the control's UI thread. Controls without a
                    // handle, or already disposed, are skipped.
                    control.BeginInvoke(new MethodInvoker(control.Invalidate));
                }
            }
        }

        private static void Control_Paint(object sender, PaintEventArgs e)
        {
            Control control = (Control)sender;
            ImageAnimator.UpdateFrames(Image);
            // Centering example: a 200x100 client area with a 32x32 image draws at (84, 34). A
            // client area smaller than the image gives negative offsets, so the image is clipped.
            e.Graphics.DrawImage(Image,
                (control.ClientSize.Width - Image.Width) / 2,
                (control.ClientSize.Height - Image.Height) / 2,
                Image.Width, Image.Height);
        }
    }
}
