/*
 * A double-buffered control that draws a pie of running versus stopped time, with a title and
 * lines of totals. SetData stores the work time and takes the stop time as the rest of the
 * start-to-stop span. Diagram_Paint reads those fields on each repaint and scales the pie, fonts
 * and gaps to the client size. SetData does not request a repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace brasavel {
  public class Diagram: UserControl {
    private System.ComponentModel.IContainer components;

    public Diagram() {
      InitializeComponent();
      this.DoubleBuffered = true;


    }
    /// <summary>
    /// Example: 08:00 to 20:00 with 9h of work gives nowork of 3h. Copying the ticks keeps the
    /// clock value but leaves the DateTimeKind unspecified.
    /// </summary>
    public void SetData( DateTime start, DateTime stop, TimeSpan work ) {
      TimeSpan total = stop - start;
      dowork = work;
      nowork = total - dowork;
      wstart = new DateTime( start.Ticks );
      wstop = new DateTime( stop.Ticks );
      }
    TimeSpan nowork;
    TimeSpan dowork;
    DateTime wstart;
    DateTime wstop;
    
    void Diagram_Paint( object sender, PaintEventArgs e ) {
      Size sz = ClientSize;

      float scale = 1000f;
      float scaleByHeight = scale / sz.Height; //1000/300=3.33
      float scaleByWidth = scale / sz.Width; //1000/400=2.5
      // scale becomes the larger of 1000/height and 1000/width, so mD = 700/scale is 70% of the
      // smaller side; at 500x500 this gives scale 2 and a 350 px pie at (75, 75).
      if( scaleByHeight > scaleByWidth ) scale = scaleByHeight; else scale = scaleByWidth;

      TimeSpan totalwork = dowork + nowork;
      double totalsec = totalwork.TotalSeconds;
      double workSeconds = dowork.TotalSeconds;

      // 6h of 24h gives 25% and a 90 degree sweep, leaving 270 degrees for stop.
      double mWorkPrc = totalsec > 0 ? 100.00 * workSeconds / totalsec : 0;      
      double mWorkAngle = totalsec > 0 ? 360.0 * workSeconds / totalsec : 0; //градусы
      double stopAngle = 360 - mWorkAngle; //градусы

      float mD = 700f / scale;
      float mX = sz.Width / 2f - mD / 2f;
      float mY = sz.Height / 2f - mD / 2f;

      Rectangle rPie = new Rectangle( new Point( (int)mX, (int)mY ),
                                      new Size( (int)mD, (int)mD ) );
      // GDI+ angles run clockwise from the x axis, so 280 starts the green sector just past twelve
      // o'clock, and the red sector starts where the green one ends.
      float mStartAngle = 280;
  
      SolidBrush brush1 = new SolidBrush( Color.Green );
      e.Graphics.FillPie( brush1, rPie, mStartAngle, (float)mWorkAngle );
      brush1.Dispose();
      brush1 = new SolidBrush( Color.Red );
      e.Graphics.FillPie( brush1, rPie, (float)(mWorkAngle + mStartAngle), (float)stopAngle );
      brush1.Dispose();

      Pen pen2 = new Pen( Color.Black, 3 ); //толщина ручки
      e.Graphics.DrawPie( pen2, rPie, mStartAngle, (float)mWorkAngle );
      e.Graphics.DrawPie( pen2, rPie, (float)(mWorkAngle + mStartAngle), (float)stopAngle );
      pen2.Dispose();

      //=======================================================
      //Заголовок
      Font font1 = new Font( "Arial", 25f / scale );
      string str = string.Format("Данные о включениях с  {0:s}  по  {1:s}",wstart.ToString(),wstop.ToString());

      SizeF textSize = e.Graphics.MeasureString( str, font1 );
      Rectangle textRect = new Rectangle( new Point( 0, 0 ),
                                    new Size( ClientSize.Width, (int)textSize.Height*2 +1 ) );
      StringFormat centerFormat = new StringFormat();
      centerFormat.Alignment = StringAlignment.Center;
      centerFormat.LineAlignment = StringAlignment.Center;

      e.Graphics.DrawString(str, font1, Brushes.Black, textRect, centerFormat );

      //Время наработки
      float fs = 18f / scale;
      font1.Dispose();
      font1 = new Font("Arial",fs);
      int dh = (int)font1.GetHeight();
      // (int)TotalHours rolls whole days into hours: 1 day 2h 5min shows as 26ч 05мин 00c.
      str = string.Format("Суммарный период {0:d}ч {1:d2}мин {2:d2}c", (int)totalwork.TotalHours,totalwork.Minutes,totalwork.Seconds );
      textSize = e.Graphics.MeasureString( str, font1 );
      centerFormat.Alignment = StringAlignment.Center;
      centerFormat.LineAlignment = StringAlignment.Center;

      Point lineOrigin = new Point( 0 , rPie.Bottom + (int)(10f / scale) );
      Size lineSize = new Size(sz.Width, (int)textSize.Height +1 );
      textRect = new Rectangle( lineOrigin, lineSize );
      e.Graphics.DrawString(str, font1, Brushes.Black, textRect, centerFormat );
      // The second line moves down by the first line's measured height plus 5/scale, and the third
      // by the font's line height.
      int dy = (int)textSize.Height +1 +(int)(5f / scale);
      textRect.Offset( new Point( 0, dy ) );
      //время работы
      str = string.Format("   В режиме работы {0:d}ч {1:d2}мин {2:d2}c ({3:f}%)", (int)dowork.TotalHours,dowork.Minutes,dowork.Seconds,mWorkPrc);
      e.Graphics.DrawString(str, font1, Brushes.Green, textRect, centerFormat );
      textRect.Offset( new Point( 0, dh ) );
      // Stop share is the remainder of 100, so both printed shares sum to 100.
      str = string.Format("   В режиме стопа {0:d}ч {1:d2}мин {2:d2}c ({3:f}%)", (int)nowork.TotalHours,nowork.Minutes,nowork.Seconds,100.0-mWorkPrc);
      e.Graphics.DrawString(str, font1, Brushes.Red, textRect, centerFormat );
      font1.Dispose();
      centerFormat.Dispose();
      }
    private void Diagram_Resize( object sender, EventArgs e ) {
      }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    
    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.SuspendLayout();
            // 
            // Diagram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Diagram";
            this.Size = new System.Drawing.Size(500, 500);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Diagram_Paint);
            this.Resize += new System.EventHandler(this.Diagram_Resize);
            this.ResumeLayout(false);

    }
    #endregion
    }
  }
