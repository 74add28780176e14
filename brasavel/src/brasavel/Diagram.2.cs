#region  Версия 1.0.0.1 / 29.06.2011
/*
11.05.2011 Version 1.0.0.0
29.06.2011  Version 1.0.0.1
*/
#endregion

using System;
using System.Drawing;
using System.Windows.Forms;

namespace brasavel
{
    public partial class Diagram : UserControl
    {
        /// <summary>
        /// Durations drawn as the green work sector and the red stop sector; wstart and wstop only
        /// feed the header line.
        /// </summary>
        TimeSpan nowork,  dowork;
        DateTime wstart, wstop;

        public Diagram()
        {
            InitializeComponent();
            DoubleBuffered = true;
        }
        /// <summary>
        /// Установить параметры диаграммы
        /// </summary>
        /// <param name="start">Начало периода</param>
        /// <param name="stop">Конец периода</param>
        /// <param name="work">Общее время работы тягового генератора за период</param>
        public void SetData(DateTime start, DateTime stop, TimeSpan work)
        {
            TimeSpan total = stop - start;
            dowork = work;
            // Only the split is stored: Diagram_Paint recomputes the total as dowork + nowork,
            // which equals stop - start. Nothing here repaints, so new values appear on the next
            // Paint.
            nowork = total - dowork;
            wstart = new DateTime(start.Ticks);
            wstop = new DateTime(stop.Ticks);
        }

        private void Diagram_Paint(object sender, PaintEventArgs e)
        {
            Size dim = ClientSize;
            // Sizes below are in units where the control's smaller side measures 1000. For a 500 x
            // 400 client area, ratioH is 2.5 and ratioW is 2, so ratio is 2.5, the pie side is 700
            // / 2.5 = 280 px and the header font is 25 / 2.5 = 10.
            float ratio = 1000f;
            float ratioH = ratio / dim.Height;
            float ratioW = ratio / dim.Width;
            if (ratioH > ratioW) 
                ratio = ratioH; 
            else 
                ratio = ratioW;

            // Before SetData runs, or for a zero-length period, dTotal is 0 and these double
            // divisions give NaN instead of throwing.
            TimeSpan total = dowork + nowork;
            double dTotal = total.TotalSeconds;
            double dDowork = dowork.TotalSeconds;
            double dNowork = nowork.TotalSeconds;
            double dper = 100 * dDowork / dTotal;
            double fi = 360 * dDowork / dTotal;
            double chi = 360 - fi;

            // сторона квадрата (в долях ratio)
            float dim2 = 700f / ratio;
            // Centers the square; with 500 x 400 and side 280, x0 is 110 and y0 is 60.
            float x0 = dim.Width / 2f - dim2 / 2;
            float y0 = dim.Height / 2f - dim2 / 2;
            PointF pc = new PointF(x0 / ratio, y0 / ratio);

            Rectangle R = new Rectangle(new Point((int)x0, (int)y0), new Size((int)dim2, (int)dim2));
            // GDI+ angles run clockwise from the positive x axis, so 280 degrees sits just past
            // the top. At 25% work fi is 90: green covers 280 to 370 degrees and red the remaining
            // 270.
            float alpha = 280f;
            SolidBrush green = new SolidBrush(Color.Green);
            e.Graphics.FillPie(green, R, alpha, (float)fi);
            SolidBrush red = new SolidBrush(Color.Red);
            e.Graphics.FillPie(red, R, (float)(fi + alpha), (float)chi);

            Pen black = new Pen(Color.Black, 3f);
            e.Graphics.DrawPie(black, R, alpha, (float)fi);
            e.Graphics.DrawPie(black, R, (float)(fi + alpha), (float)chi);
            black.Dispose();
            green.Dispose();
            red.Dispose();

            SizeF sf;

            Font f = new Font("Arial", 25f / ratio);
            string s = string.Format("Данные о включениях с  {0:s}  по  {1:s}",
                wstart.ToString(),wstop.ToString());
            sf = e.Graphics.MeasureString(s, f);
            // The header band is twice the measured text height, with the text centered across the
            // full width.
            Rectangle Rtxt = new Rectangle(new Point(0, 0), new Size(ClientSize.Width,(int) sf.Height * 2 + 1));
            StringFormat sformat = new StringFormat();
            sformat.Alignment = StringAlignment.Center;
            sformat.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(s, f, Brushes.Black, Rtxt, sformat);
            
            float size2 = 18f / ratio;
            f.Dispose();
            f = new Font("Arial", size2);
            int intSizeY = (int)f.GetHeight();
            // Hours are the truncated TotalHours, so periods over a day still show as hours: 26 h
            // 5 min 3 s prints as "26ч 05мин 03c".
            s = string.Format("Суммарный период {0:d}ч {1:d2}мин {2:d2}c",
                (int)total.TotalHours, total.Minutes, total.Seconds);
            sf = e.Graphics.MeasureString(s, f);

            sformat.Alignment = StringAlignment.Center;
            sformat.LineAlignment = StringAlignment.Center;
            // The summary lines start 10 units below the pie's bottom edge.
            Point pooi = new Point(0, (R.Bottom + (int)(10f / ratio)));
            Size sizze = new Size(dim.Width, (int)sf.Height + 1);
            Rtxt = new Rectangle(pooi, sizze);
            
            e.Graphics.DrawString(s, f, Brushes.Black, Rtxt, sformat);

            // The second line moves down by the first line's height plus a 5-unit gap; the third
            // line then moves by the font's line height only.
            int dy = (int)sf.Height + 1 + (int)(5f / ratio);
            Rtxt.Offset(new Point(0, dy));
            s = string.Format("   В режиме работы {0:d}ч {1:d2}мин {2:d2}c ({3:f}%)",
                (int)dowork.TotalHours, dowork.Minutes, dowork.Seconds, dper);
            e.Graphics.DrawString(s, f, Brushes.Green, Rtxt, sformat);
            Rtxt.Offset(new Point(0, intSizeY));
            s = string.Format("   В режиме стопа {0:d}ч {1:d2}мин {2:d2}c ({3:f}%)",
                (int)nowork.TotalHours, nowork.Minutes, nowork.Seconds, 100.0 - dper);
            e.Graphics.DrawString(s, f, Brushes.Red, Rtxt, sformat);
            f.Dispose();
            sformat.Dispose();

        }

        private void Diagram_Resize(object sender, EventArgs e)
        {
        }
    }
}
