// Stands in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting),
// whose Mono copy throws on Series.Add and ChartAreas.Add. Only what the project uses is here:
// the areas, axes, series, points and legends behind Chart (Chart.cs).
using System;
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line,
        Area,
        StackedColumn
    }

    public enum IntervalAutoMode
    {
        VariableCount
    }

    /// <summary>
    /// A part of a chart that repaints the chart it was added to when it changes.
    /// </summary>
    public class ChartElement
    {
        internal Chart _chart;

        internal void Changed()
        {
            if (_chart != null)
                _chart.Changed();
        }
    }

    public class ChartElementCollection<T> where T : ChartElement
    {
        readonly List<T> _items = new List<T>();
        readonly Chart _chart;

        internal ChartElementCollection(Chart chart)
        {
            _chart = chart;
        }

        public T this[int index]
        {
            get { return _items[index]; }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public void Add(T item)
        {
            item._chart = _chart;
            _items.Add(item);
            _chart.Changed();
        }

        public void Clear()
        {
            _items.Clear();
            _chart.Changed();
        }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart)
        {
        }

        /// <summary>
        /// Appends a new series of that name and returns it.
        /// </summary>
        public Series Add(string name)
        {
            Series series = new Series();
            series.Name = name;
            Add(series);
            return series;
        }
    }

    public class Legend : ChartElement
    {
        public string Name { get; set; }
    }

    public class ChartArea : ChartElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
        }

        public string Name { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
    }

    public class Grid
    {
        readonly Axis _axis;
        double _interval;

        internal Grid(Axis axis)
        {
            _axis = axis;
        }

        /// <summary>
        /// The step between grid lines and labels; 0 chooses one from the range.
        /// </summary>
        public double Interval
        {
            get { return _interval; }
            set { _interval = value; _axis._area.Changed(); }
        }
    }

    /// <summary>
    /// Minimum and Maximum follow the data of the area's series until they are set, and read
    /// back the range in use either way. The automatic Y range always takes in 0.
    /// </summary>
    public class Axis
    {
        internal readonly ChartArea _area;
        readonly bool _is_x;
        double _minimum = double.NaN;
        double _maximum = double.NaN;

        internal Axis(ChartArea area, bool is_x)
        {
            _area = area;
            _is_x = is_x;
            MajorGrid = new Grid(this);
        }

        public IntervalAutoMode IntervalAutoMode { get; set; }
        public Grid MajorGrid { get; private set; }

        public double Minimum
        {
            get { double min, max; GetRange(out min, out max); return min; }
            set { _minimum = value; _area.Changed(); }
        }

        public double Maximum
        {
            get { double min, max; GetRange(out min, out max); return max; }
            set { _maximum = value; _area.Changed(); }
        }

        internal void GetRange(out double min, out double max)
        {
            double data_min = 0, data_max = 1;
            if (_area._chart != null && (double.IsNaN(_minimum) || double.IsNaN(_maximum)))
                _area._chart.GetDataRange(_area, _is_x, ref data_min, ref data_max);
            if (!_is_x)
            {
                data_min = Math.Min(data_min, 0);
                data_max = Math.Max(data_max, 0);
            }
            min = double.IsNaN(_minimum) ? data_min : _minimum;
            max = double.IsNaN(_maximum) ? data_max : _maximum;
            // Automatic ends are rounded outwards to the label step.
            double step = NiceStep(max - min, IsDate);
            if (double.IsNaN(_minimum))
                min = Math.Floor(min / step) * step;
            if (double.IsNaN(_maximum))
                max = Math.Ceiling(max / step) * step;
            if (max <= min && double.IsNaN(_maximum))
                max = min + step;
            else if (max <= min && double.IsNaN(_minimum))
                min = max - step;
        }

        /// <summary>
        /// An X axis whose series were given times.
        /// </summary>
        internal bool IsDate
        {
            get { return _is_x && _area._chart != null && _area._chart.XIsDate(_area); }
        }

        /// <summary>
        /// The step between grid lines and labels: the grid's interval, unless it is unset or
        /// would draw more than 100 lines.
        /// </summary>
        internal double LabelStep(double min, double max)
        {
            double step = MajorGrid.Interval;
            if (!(step > 0) || (max - min) / step > 100)
                step = NiceStep(max - min, IsDate);
            return step;
        }

        static readonly double[] _time_steps_in_seconds = { 1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600, 7200, 10800, 21600, 43200 };

        /// <summary>
        /// 1, 2 or 5 times a power of ten, giving about five steps over the range; for times
        /// (in days) a round number of seconds, minutes or hours below a day.
        /// </summary>
        internal static double NiceStep(double range, bool is_date)
        {
            if (!(range > 0) || double.IsInfinity(range))
                return 1;
            double raw = range / 5;
            foreach (double seconds in _time_steps_in_seconds)
            {
                if (is_date && raw * 86400 <= seconds)
                    return seconds / 86400;
            }
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double norm = raw / magnitude;
            return (norm <= 1 ? 1 : norm <= 2 ? 2 : norm <= 5 ? 5 : 10) * magnitude;
        }
    }

    public class Series : ChartElement
    {
        string _chart_area;
        SeriesChartType _chart_type = SeriesChartType.Line;
        Color _color = Color.Empty;
        int _border_width = 1;
        internal bool _x_is_date;

        public Series()
        {
            Name = "";
            Points = new DataPointCollection(this);
        }

        public string Name { get; set; }
        public string Legend { get; set; }
        public DataPointCollection Points { get; private set; }

        /// <summary>
        /// The name of the area to draw in; the first area when empty or unknown.
        /// </summary>
        public string ChartArea
        {
            get { return _chart_area; }
            set { _chart_area = value; Changed(); }
        }

        public SeriesChartType ChartType
        {
            get { return _chart_type; }
            set { _chart_type = value; Changed(); }
        }

        /// <summary>
        /// Empty draws the series in a colour of the chart's palette.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { _color = value; Changed(); }
        }

        /// <summary>
        /// The line width in pixels; 0 draws no line, but the points stay.
        /// </summary>
        public int BorderWidth
        {
            get { return _border_width; }
            set { _border_width = value; Changed(); }
        }
    }

    public class DataPoint
    {
        internal Series _series;
        Color _color = Color.Empty;

        public DataPoint(double x, double y)
        {
            XValue = x;
            YValues = new double[] { y };
        }

        public double XValue { get; private set; }
        public double[] YValues { get; private set; }

        /// <summary>
        /// Empty takes the series' colour.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                if (_series != null)
                    _series.Changed();
            }
        }
    }

    /// <summary>
    /// May be filled from a worker thread while the chart paints.
    /// </summary>
    public class DataPointCollection
    {
        readonly List<DataPoint> _points = new List<DataPoint>();
        readonly Series _series;

        internal DataPointCollection(Series series)
        {
            _series = series;
        }

        public DataPoint this[int index]
        {
            get { lock (_points) return _points[index]; }
        }

        public int Count
        {
            get { lock (_points) return _points.Count; }
        }

        public void Add(DataPoint point)
        {
            Append(point);
        }

        /// <summary>
        /// Returns the index of the new point.
        /// </summary>
        public int AddXY(double x, double y)
        {
            return Append(new DataPoint(x, y));
        }

        /// <summary>
        /// The time is kept as an OLE Automation date and labelled as a time of day.
        /// </summary>
        public int AddXY(DateTime x, double y)
        {
            _series._x_is_date = true;
            return Append(new DataPoint(x.ToOADate(), y));
        }

        public void Clear()
        {
            lock (_points)
                _points.Clear();
            _series.Changed();
        }

        internal DataPoint[] ToArray()
        {
            lock (_points)
                return _points.ToArray();
        }

        int Append(DataPoint point)
        {
            int index;
            point._series = _series;
            lock (_points)
            {
                _points.Add(point);
                index = _points.Count - 1;
            }
            _series.Changed();
            return index;
        }
    }
}
