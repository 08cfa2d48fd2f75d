// Stands in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting),
// whose Mono copy throws on Series.Add and ChartAreas.Add. Only what the project uses is here:
// a control that paints its areas, stacked from top to bottom, with their lines, filled areas and
// stacked columns, grid, frame, axis labels and legend.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        /// <summary>
        /// Series whose Color is empty take these colors by their index in Series, wrapping after
        /// eight. The framework's chart draws such series from its default BrightPastel palette, so
        /// colors differ from it.
        /// </summary>
        static readonly Color[] _palette = { Color.RoyalBlue, Color.DarkOrange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple, Color.SaddleBrown, Color.DeepPink, Color.Gray };
        volatile bool _repaint_posted;

        public Chart()
        {
            ChartAreas = new ChartElementCollection<ChartArea>(this);
            Series = new SeriesCollection(this);
            Legends = new ChartElementCollection<Legend>(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; private set; }
        public SeriesCollection Series { get; private set; }
        public ChartElementCollection<Legend> Legends { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        /// <summary>
        /// Repaints; from another thread the repaint is posted to the control's thread, once
        /// until it has run.
        /// </summary>
        internal void Changed()
        {
            if (!IsHandleCreated)
                return;
            if (!InvokeRequired)
            {
                Invalidate();
                return;
            }
            if (_repaint_posted)
                return;
            _repaint_posted = true;
            BeginInvoke(new MethodInvoker(delegate
            {
                _repaint_posted = false;
                Invalidate();
            }));
        }

        ChartArea AreaOf(Series series)
        {
            for (int i = 0; i < ChartAreas.Count; i++)
            {
                if (ChartAreas[i].Name == series.ChartArea)
                    return ChartAreas[i];
            }
            return ChartAreas.Count > 0 ? ChartAreas[0] : null;
        }

        /// <summary>
        /// The span of the area's X or Y values, stacked columns summed by point index and padded
        /// on X by half a column step; left as given when the area has no finite values.
        /// </summary>
        internal void GetDataRange(ChartArea area, bool is_x, ref double min, ref double max)
        {
            double low = double.MaxValue, high = double.MinValue, padding = 0;
            List<double> stack = new List<double>();
            for (int s = 0; s < Series.Count; s++)
            {
                if (AreaOf(Series[s]) != area)
                    continue;
                DataPoint[] points = Series[s].Points.ToArray();
                bool stacked = Series[s].ChartType == SeriesChartType.StackedColumn;
                if (is_x && stacked && points.Length > 0)
                    padding = Math.Max(padding, ColumnStep(points) / 2);
                for (int i = 0; i < points.Length; i++)
                {
                    double v = is_x ? points[i].XValue : points[i].YValues[0];
                    if (!is_x && stacked)
                    {
                        if (stack.Count <= i)
                            stack.Add(0);
                        stack[i] += v;
                        v = stack[i];
                    }
                    if (double.IsNaN(v) || double.IsInfinity(v))
                        continue;
                    low = Math.Min(low, v);
                    high = Math.Max(high, v);
                }
            }
            if (low > high)
                return;
            min = low - padding;
            max = high + padding;
        }

        internal bool XIsDate(ChartArea area)
        {
            for (int s = 0; s < Series.Count; s++)
            {
                if (AreaOf(Series[s]) == area && Series[s]._x_is_date)
                    return true;
            }
            return false;
        }

        static double ColumnStep(DataPoint[] points)
        {
            return points.Length > 1 ? Math.Abs(points[points.Length - 1].XValue - points[0].XValue) / (points.Length - 1) : 1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0)
                return;
            int legend_width = PaintLegend(e.Graphics);
            int height = ClientSize.Height / ChartAreas.Count;
            for (int i = 0; i < ChartAreas.Count; i++)
            {
                PaintArea(e.Graphics, ChartAreas[i], new Rectangle(0, i * height, ClientSize.Width - legend_width, height));
            }
        }

        /// <summary>
        /// Lists the series that name one of the chart's legends at the top right; returns the
        /// width it takes.
        /// </summary>
        int PaintLegend(Graphics g)
        {
            List<int> listed = new List<int>();
            for (int s = 0; s < Series.Count; s++)
            {
                for (int l = 0; l < Legends.Count; l++)
                {
                    if (Series[s].Legend != null && Series[s].Legend == Legends[l].Name)
                    {
                        listed.Add(s);
                        break;
                    }
                }
            }
            if (listed.Count == 0)
                return 0;
            int width = 0;
            foreach (int s in listed)
                width = Math.Max(width, (int)g.MeasureString(Series[s].Name, Font).Width + 24);
            int y = 8;
            foreach (int s in listed)
            {
                using (SolidBrush brush = new SolidBrush(ColorOf(s)))
                    g.FillRectangle(brush, ClientSize.Width - width, y + 2, 10, 10);
                g.DrawString(Series[s].Name, Font, Brushes.Black, ClientSize.Width - width + 14, y);
                y += Font.Height + 4;
            }
            return width + 4;
        }

        Color ColorOf(int series_index)
        {
            return Series[series_index].Color.IsEmpty ? _palette[series_index % _palette.Length] : Series[series_index].Color;
        }

        void PaintArea(Graphics g, ChartArea area, Rectangle bounds)
        {
            Rectangle plot = new Rectangle(bounds.X + 60, bounds.Y + 8, bounds.Width - 70, bounds.Height - 30);
            if (plot.Width < 2 || plot.Height < 2)
                return;
            double x_min, x_max, y_min, y_max;
            area.AxisX.GetRange(out x_min, out x_max);
            area.AxisY.GetRange(out y_min, out y_max);
            if (!(x_max > x_min) || !(y_max > y_min))
                return;

            Func<double, float> to_x = v => Clamp(plot.Left + (v - x_min) / (x_max - x_min) * plot.Width);
            Func<double, float> to_y = v => Clamp(plot.Bottom - (v - y_min) / (y_max - y_min) * plot.Height);
            PaintGrid(g, area.AxisX, plot, x_min, x_max, to_x);
            PaintGrid(g, area.AxisY, plot, y_min, y_max, to_y);

            g.SetClip(plot);
            List<double> stack = new List<double>();
            for (int s = 0; s < Series.Count; s++)
            {
                Series series = Series[s];
                if (AreaOf(series) != area)
                    continue;
                DataPoint[] points = series.Points.ToArray();
                Color color = ColorOf(s);
                if (series.ChartType == SeriesChartType.StackedColumn)
                {
                    float width = Math.Max(1, (to_x(x_min + ColumnStep(points)) - to_x(x_min)) * 0.8f);
                    for (int i = 0; i < points.Length; i++)
                    {
                        if (stack.Count <= i)
                            stack.Add(0);
                        float bottom = to_y(stack[i]);
                        stack[i] += points[i].YValues[0];
                        float top = to_y(stack[i]);
                        using (SolidBrush brush = new SolidBrush(points[i].Color.IsEmpty ? color : points[i].Color))
                            g.FillRectangle(brush, to_x(points[i].XValue) - width / 2, Math.Min(top, bottom), width, Math.Abs(bottom - top));
                    }
                    continue;
                }
                // Lines and areas break where a value is not a number.
                List<PointF> run = new List<PointF>();
                for (int i = 0; i <= points.Length; i++)
                {
                    if (i < points.Length && IsFinite(points[i].XValue) && IsFinite(points[i].YValues[0]))
                    {
                        run.Add(new PointF(to_x(points[i].XValue), to_y(points[i].YValues[0])));
                        continue;
                    }
                    if (run.Count > 1 && series.ChartType == SeriesChartType.Area)
                    {
                        float base_y = to_y(Math.Max(y_min, Math.Min(y_max, 0)));
                        run.Insert(0, new PointF(run[0].X, base_y));
                        run.Add(new PointF(run[run.Count - 1].X, base_y));
                        using (SolidBrush brush = new SolidBrush(color))
                            g.FillPolygon(brush, run.ToArray());
                    }
                    else if (run.Count > 1 && series.BorderWidth > 0)
                    {
                        using (Pen pen = new Pen(color, series.BorderWidth))
                            g.DrawLines(pen, run.ToArray());
                    }
                    run.Clear();
                }
            }
            g.ResetClip();
            g.DrawRectangle(Pens.DimGray, plot);
        }

        /// <summary>
        /// Grid lines with their labels.
        /// </summary>
        void PaintGrid(Graphics g, Axis axis, Rectangle plot, double min, double max, Func<double, float> to_pixel)
        {
            double step = axis.LabelStep(min, max);
            bool is_date = axis.IsDate;
            int digits = Math.Max(0, Math.Min(10, -(int)Math.Floor(Math.Log10(step))));
            float last_label_end = float.MinValue;
            double first = Math.Ceiling(min / step) * step;
            for (int k = 0; first + k * step <= max + step * 1e-9; k++)
            {
                double v = first + k * step;
                float p = to_pixel(v);
                // Date labels here are always HH:mm:ss, and number labels are rounded to the
                // digits the step needs, whatever format the axis sets. The framework's chart
                // formats labels by the axis's LabelStyle.Format when one is given.
                string label = is_date ? DateTime.FromOADate(v).ToString("HH:mm:ss") : Math.Round(v, digits).ToString();
                SizeF size = g.MeasureString(label, Font);
                if (axis == axis._area.AxisX)
                {
                    g.DrawLine(Pens.Gainsboro, p, plot.Top, p, plot.Bottom);
                    if (p - size.Width / 2 > last_label_end)
                    {
                        g.DrawString(label, Font, Brushes.Black, Math.Min(p - size.Width / 2, plot.Right + 9 - size.Width), plot.Bottom + 3);
                        last_label_end = p + size.Width / 2 + 4;
                    }
                }
                else
                {
                    g.DrawLine(Pens.Gainsboro, plot.Left, p, plot.Right, p);
                    g.DrawString(label, Font, Brushes.Black, plot.Left - size.Width - 2, p - size.Height / 2);
                }
            }
        }

        static bool IsFinite(double v)
        {
            return !double.IsNaN(v) && !double.IsInfinity(v);
        }

        /// <summary>
        /// Keeps far off-scale values within what the drawing calls accept.
        /// </summary>
        static float Clamp(double pixel)
        {
            return (float)Math.Max(-100000, Math.Min(100000, pixel));
        }
    }
}
