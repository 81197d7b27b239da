// Plain stand-in of the NTGraph ActiveX graph control (AxNTGRAPHLib/NTGRAPHLib), a renderer: the
// members the V-Scan Recorder calls. It keeps what is plotted (elements and their points, cursors,
// annotations, range, captions) and draws it plainly; frame style, track mode, grid and axis
// formats are only kept.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NTGRAPHLib
{
    public enum CursorMode { cmDisabled }
    public enum CursorStyle { csCrossHairHorizontal, csCrossHairVertical }
    public enum FrameStyle { fsDraftJ }
    public enum TrackModeState { tmCrossHair }
}

namespace AxNTGRAPHLib
{
    public class AxNTGraph : Control, ISupportInitialize
    {
        /// <summary>A plotted line: its colour and points.</summary>
        public class Element
        {
            public Color LineColor = Color.Black;
            public List<PointF> Points = new List<PointF>();
        }

        /// <summary>A cursor: a horizontal line at Y or a vertical one at X.</summary>
        public class GraphCursor
        {
            public Color Color = Color.Black;
            public short Mode;
            public short Style;
            public double X;
            public double Y;
            public bool Visible;
        }

        /// <summary>A text label at X, Y.</summary>
        public class Annotation
        {
            public double X;
            public double Y;
            public bool Horizontal;
            public bool Visible;
            public string Caption = "";
            public Color BkColor = Color.White;
            public Color Color = Color.Black;
        }

        public readonly List<Element> Elements = new List<Element>();
        public readonly List<GraphCursor> Cursors = new List<GraphCursor>();
        public readonly List<Annotation> Annotations = new List<Annotation>();
        public double XMin, XMax = 1, YMin, YMax = 1;

        public AxHost.State OcxState { get; set; }
        public string Caption { get; set; } = "";
        public string XLabel { get; set; } = "";
        public string YLabel { get; set; } = "";
        public NTGRAPHLib.FrameStyle FrameStyle { get; set; }
        public Color PlotAreaColor { get; set; } = Color.White;
        public NTGRAPHLib.TrackModeState TrackMode { get; set; }
        public bool ShowGrid { get; set; }
        public string FormatAxisBottom { get; set; }
        public string FormatAxisLeft { get; set; }

        /// <summary>
        /// Both calls do nothing and OcxState is only stored, while AxHost, which ActiveX wrappers
        /// derive from, uses these calls and the saved OcxState to set up the control.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        public void SetRange(double xmin, double xmax, double ymin, double ymax)
        {
            XMin = xmin; XMax = xmax; YMin = ymin; YMax = ymax;
        }

        /// <summary>Removes all elements; cursors and annotations stay.</summary>
        public void ClearGraph()
        {
            Elements.Clear();
        }

        /// <summary>Adds an element; ElementLineColor sets the last one added.</summary>
        public void AddElement()
        {
            Elements.Add(new Element());
        }

        public Color ElementLineColor
        {
            get { return Elements[Elements.Count - 1].LineColor; }
            set { Elements[Elements.Count - 1].LineColor = value; }
        }

        /// <summary>Adds a point to an element, counted from 1 in the order added.</summary>
        public void PlotXY(double x, double y, short element)
        {
            Elements[element - 1].Points.Add(new PointF((float)x, (float)y));
        }

        #region Cursors: the Cursor properties set the last one added

        public void AddCursor() { Cursors.Add(new GraphCursor()); }
        public void DeleteCursor(short index) { Cursors.RemoveAt(index); }
        public short CursorCount { get { return (short)Cursors.Count; } }
        private GraphCursor LastCursor { get { return Cursors[Cursors.Count - 1]; } }
        public Color CursorColor { get { return LastCursor.Color; } set { LastCursor.Color = value; } }
        public short CursorMode { get { return LastCursor.Mode; } set { LastCursor.Mode = value; } }
        public short CursorStyle { get { return LastCursor.Style; } set { LastCursor.Style = value; } }
        public double CursorX { get { return LastCursor.X; } set { LastCursor.X = value; } }
        public double CursorY { get { return LastCursor.Y; } set { LastCursor.Y = value; } }
        public bool CursorVisible { get { return LastCursor.Visible; } set { LastCursor.Visible = value; } }

        #endregion

        #region Annotations: the Anno properties set the last one added

        public void AddAnnotation() { Annotations.Add(new Annotation()); }
        public void DeleteAnnotation(short index) { Annotations.RemoveAt(index); }
        public short AnnoCount { get { return (short)Annotations.Count; } }
        private Annotation LastAnno { get { return Annotations[Annotations.Count - 1]; } }
        public double AnnoLabelX { get { return LastAnno.X; } set { LastAnno.X = value; } }
        public double AnnoLabelY { get { return LastAnno.Y; } set { LastAnno.Y = value; } }
        public bool AnnoLabelHorizontal { get { return LastAnno.Horizontal; } set { LastAnno.Horizontal = value; } }
        public bool AnnoVisible { get { return LastAnno.Visible; } set { LastAnno.Visible = value; } }
        public string AnnoLabelCaption { get { return LastAnno.Caption; } set { LastAnno.Caption = value; } }
        public Color AnnoLabelBkColor { get { return LastAnno.BkColor; } set { LastAnno.BkColor = value; } }
        public Color AnnoLabelColor { get { return LastAnno.Color; } set { LastAnno.Color = value; } }

        #endregion

        /// <summary>
        /// Draws the caption, the plot area with the cursors and elements in the range, the
        /// annotations, the range's ends and the axis labels.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle area = new Rectangle(40, 20, Math.Max(Width - 50, 1), Math.Max(Height - 56, 1));
            Func<double, double, PointF> at = (x, y) => new PointF(
                area.Left + (float)((x - XMin) / (XMax - XMin) * area.Width),
                area.Bottom - (float)((y - YMin) / (YMax - YMin) * area.Height));

            g.Clear(BackColor);
            using (Brush b = new SolidBrush(PlotAreaColor))
                g.FillRectangle(b, area);
            g.DrawString(Caption, Font, Brushes.Black, area.Left, 2);
            g.DrawString(XLabel, Font, Brushes.Black, area.Left, area.Bottom + 18);
            g.DrawString(YMax.ToString(), Font, Brushes.Black, 2, area.Top);
            g.DrawString(YMin.ToString(), Font, Brushes.Black, 2, area.Bottom - 12);
            g.DrawString(XMin.ToString(), Font, Brushes.Black, area.Left, area.Bottom + 2);
            g.DrawString(XMax.ToString(), Font, Brushes.Black, area.Right - 30, area.Bottom + 2);
            // The Y label runs upwards along the left side.
            g.TranslateTransform(8, area.Bottom - 16);
            g.RotateTransform(-90);
            g.DrawString(YLabel, Font, Brushes.Black, 0, 0);
            g.ResetTransform();

            g.SetClip(area);
            foreach (GraphCursor c in Cursors)
            {
                if (!c.Visible)
                    continue;
                using (Pen p = new Pen(c.Color))
                {
                    if (c.Style == (short)NTGRAPHLib.CursorStyle.csCrossHairHorizontal)
                        g.DrawLine(p, area.Left, at(0, c.Y).Y, area.Right, at(0, c.Y).Y);
                    else
                        g.DrawLine(p, at(c.X, 0).X, area.Top, at(c.X, 0).X, area.Bottom);
                }
            }
            foreach (Element el in Elements)
            {
                if (el.Points.Count < 2)
                    continue;
                using (Pen p = new Pen(el.LineColor))
                    g.DrawLines(p, el.Points.ConvertAll(pt => at(pt.X, pt.Y)).ToArray());
            }
            foreach (Annotation a in Annotations)
            {
                if (!a.Visible)
                    continue;
                // The label sits on its point, above it.
                SizeF size = g.MeasureString(a.Caption, Font);
                PointF pos = at(a.X, a.Y) - new SizeF(0, size.Height);
                using (Brush bk = new SolidBrush(a.BkColor))
                    g.FillRectangle(bk, pos.X, pos.Y, size.Width, size.Height);
                using (Brush fg = new SolidBrush(a.Color))
                    g.DrawString(a.Caption, Font, fg, pos);
            }
            g.ResetClip();
            g.DrawRectangle(Pens.Black, area);
        }
    }
}
