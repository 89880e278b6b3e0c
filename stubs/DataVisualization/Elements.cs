// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization.Charting),
// which Mono lacks (its assembly is a skeleton: Chart.BeginInit throws NotImplementedException):
// only the members that dPanel calls, with the real library's names, signatures, defaults and enum
// values, so the same code builds against the real one on Windows. This file holds the chart's
// elements (areas, axes, series, points, legends, titles) and their collections; Chart.cs draws them.
// Every change repaints the chart that the element belongs to.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { FastLine = 6, Column = 10, Area = 13 }

    public enum ChartValueType { Auto = 0, Time = 10 }

    public enum MarkerStyle { None = 0, Circle = 2 }

    public enum DateTimeIntervalType { Auto = 0, Milliseconds = 9, NotSet = 10 }

    public enum ChartElementType { Nothing = 0, Axis = 3, TickMarks = 4, DataPoint = 16 }

    /// <summary>The chart an element belongs to (null until it is added to one), shared by the
    /// element and everything inside it, so that a change anywhere repaints that chart.</summary>
    internal sealed class ChartLink
    {
        internal Chart Chart;

        internal void Invalidate()
        {
            var chart = Chart;
            if (chart != null)
                chart.InvalidateChart();
        }
    }

    /// <summary>Base of the chart's collections: a Collection&lt;T&gt; that attaches what is added to
    /// the owner's chart and repaints it on every change.</summary>
    public abstract class ChartElementCollection<T> : Collection<T>
    {
        internal readonly ChartLink Link;

        internal ChartElementCollection(ChartLink link)
        {
            Link = link;
        }

        internal virtual void Attach(T item, bool attach) { }

        protected override void InsertItem(int index, T item)
        {
            Attach(item, true);
            base.InsertItem(index, item);
            Link.Invalidate();
        }

        protected override void SetItem(int index, T item)
        {
            Attach(this[index], false);
            Attach(item, true);
            base.SetItem(index, item);
            Link.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            Attach(this[index], false);
            base.RemoveItem(index);
            Link.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (var item in this) Attach(item, false);
            base.ClearItems();
            Link.Invalidate();
        }
    }

    public class ChartArea
    {
        internal readonly ChartLink Link = new ChartLink();
        private string _name = "";

        public ChartArea()
        {
            AxisX = new Axis(Link);
            AxisY = new Axis(Link);
            AxisY2 = new Axis(Link);
            CursorX = new Cursor(Link);
        }

        public string Name { get { return _name; } set { _name = value; Link.Invalidate(); } }
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        /// <summary>Kept for its settings; like the real chart's, it is only shown for series
        /// plotted against it, and these series never are, so it is not drawn.</summary>
        public Axis AxisY2 { get; }
        public Cursor CursorX { get; }
    }

    public class ChartAreaCollection : ChartElementCollection<ChartArea>
    {
        internal ChartAreaCollection(ChartLink link) : base(link) { }

        internal override void Attach(ChartArea item, bool attach)
        {
            item.Link.Chart = attach ? Link.Chart : null;
        }
    }

    public class Axis
    {
        internal readonly ChartLink Link;
        private string _title = "";
        private double _minimum = double.NaN, _maximum = double.NaN, _interval;

        internal Axis(ChartLink link)
        {
            Link = link;
            LabelStyle = new LabelStyle(link);
            CustomLabels = new CustomLabelCollection(link);
            StripLines = new StripLinesCollection(link);
            ScaleView = new AxisScaleView(link);
        }

        public string Title { get { return _title; } set { _title = value ?? ""; Link.Invalidate(); } }
        /// <summary>NaN: from the data.</summary>
        public double Minimum { get { return _minimum; } set { _minimum = value; Link.Invalidate(); } }
        /// <summary>NaN: from the data.</summary>
        public double Maximum { get { return _maximum; } set { _maximum = value; Link.Invalidate(); } }
        /// <summary>Distance between automatic labels, in axis units; 0 or NaN: automatic.</summary>
        public double Interval { get { return _interval; } set { _interval = value; Link.Invalidate(); } }
        public LabelStyle LabelStyle { get; }
        public CustomLabelCollection CustomLabels { get; }
        public StripLinesCollection StripLines { get; }
        public AxisScaleView ScaleView { get; }
    }

    public class LabelStyle
    {
        private readonly ChartLink _link;
        private string _format = "";
        private int _angle;

        internal LabelStyle(ChartLink link)
        {
            _link = link;
        }

        /// <summary>.NET format string of the automatic labels (a DateTime format for date and time
        /// values); empty: chosen from the label interval.</summary>
        public string Format { get { return _format; } set { _format = value; _link.Invalidate(); } }

        public int Angle
        {
            get { return _angle; }
            set
            {
                _angle = value;
                _link.Invalidate();
            }
        }
    }

    public class CustomLabel
    {
        internal readonly double From, To;
        internal readonly string Text;

        internal CustomLabel(double from, double to, string text)
        {
            From = from;
            To = to;
            Text = text;
        }
    }

    public class CustomLabelCollection : ChartElementCollection<CustomLabel>
    {
        internal CustomLabelCollection(ChartLink link) : base(link) { }

        /// <summary>A label shown in the middle of fromPosition..toPosition (axis units).</summary>
        public CustomLabel Add(double fromPosition, double toPosition, string text)
        {
            var label = new CustomLabel(fromPosition, toPosition, text);
            Add(label);
            return label;
        }
    }

    public class StripLine
    {
        internal ChartLink Owner;
        private DateTimeIntervalType _intervalType = DateTimeIntervalType.Auto;
        private double _stripWidth, _intervalOffset;
        private Color _backColor = Color.Empty;

        private void Changed()
        {
            var owner = Owner;
            if (owner != null) owner.Invalidate();
        }

        public DateTimeIntervalType IntervalType { get { return _intervalType; } set { _intervalType = value; Changed(); } }
        /// <summary>Width of the strip in X axis units (0: no strip).</summary>
        public double StripWidth { get { return _stripWidth; } set { _stripWidth = value; Changed(); } }
        /// <summary>Start of the strip in X axis units (strips are drawn for the X axis only).</summary>
        public double IntervalOffset { get { return _intervalOffset; } set { _intervalOffset = value; Changed(); } }
        public Color BackColor { get { return _backColor; } set { _backColor = value; Changed(); } }
    }

    public class StripLinesCollection : ChartElementCollection<StripLine>
    {
        internal StripLinesCollection(ChartLink link) : base(link) { }

        internal override void Attach(StripLine item, bool attach)
        {
            item.Owner = attach ? Link : null;
        }
    }

    /// <summary>The shown part of an axis: Zoom sets it, ZoomReset goes back to the view before the
    /// user's zooms (they save the view they replace; Zoom from code does not, as in the real chart).</summary>
    public class AxisScaleView
    {
        private readonly ChartLink _link;
        private readonly System.Collections.Generic.List<double[]> _saved = new System.Collections.Generic.List<double[]>();
        internal double ViewStart = double.NaN, ViewEnd = double.NaN;

        internal AxisScaleView(ChartLink link)
        {
            _link = link;
        }

        internal bool IsZoomed { get { return ViewEnd > ViewStart; } }

        public void Zoom(double viewStart, double viewEnd)
        {
            SetView(viewStart, viewEnd, false);
        }

        /// <summary>Resets all the user's zooms (the callers pass 0).</summary>
        public void ZoomReset(int numberOfViews)
        {
            if (_saved.Count > 0)
            {
                ViewStart = _saved[0][0];
                ViewEnd = _saved[0][1];
                _saved.Clear();
            }
            else
            {
                ViewStart = ViewEnd = double.NaN;
            }
            _link.Invalidate();
        }

        internal void SetView(double viewStart, double viewEnd, bool saveState)
        {
            if (viewEnd < viewStart)
            {
                double swap = viewStart;
                viewStart = viewEnd;
                viewEnd = swap;
            }
            if (!(viewEnd > viewStart) || double.IsInfinity(viewEnd - viewStart)) return;
            if (saveState) _saved.Add(new[] { ViewStart, ViewEnd });
            ViewStart = viewStart;
            ViewEnd = viewEnd;
            _link.Invalidate();
        }
    }

    /// <summary>The user's cursor and range selection along an axis.</summary>
    public class Cursor
    {
        private readonly ChartLink _link;
        private double _interval = 1;
        private DateTimeIntervalType _intervalType = DateTimeIntervalType.Auto;
        private bool _isUserEnabled, _isUserSelectionEnabled;
        internal double Position = double.NaN;

        internal Cursor(ChartLink link)
        {
            _link = link;
        }

        /// <summary>Kept for its setting; the cursor and selection do not snap (the callers set 0).</summary>
        public double Interval { get { return _interval; } set { _interval = value; _link.Invalidate(); } }
        public DateTimeIntervalType IntervalType { get { return _intervalType; } set { _intervalType = value; _link.Invalidate(); } }
        /// <summary>A left click in the plot moves the cursor there and raises CursorPositionChanged.</summary>
        public bool IsUserEnabled { get { return _isUserEnabled; } set { _isUserEnabled = value; _link.Invalidate(); } }
        /// <summary>Dragging with the left button zooms the axis to the dragged range.</summary>
        public bool IsUserSelectionEnabled { get { return _isUserSelectionEnabled; } set { _isUserSelectionEnabled = value; _link.Invalidate(); } }
    }

    public class Series
    {
        internal readonly ChartLink Link = new ChartLink();
        private string _name = "", _toolTip = "", _legend = "", _chartArea = "";
        private SeriesChartType _chartType = SeriesChartType.Column;
        private ChartValueType _xValueType = ChartValueType.Auto;
        private MarkerStyle _markerStyle = MarkerStyle.None;
        private Color _color = Color.Empty;
        private int _borderWidth = 1;
        private bool _isVisibleInLegend = true;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public string Name { get { return _name; } set { _name = value; Link.Invalidate(); } }
        public SeriesChartType ChartType { get { return _chartType; } set { _chartType = value; Link.Invalidate(); } }
        /// <summary>Time: the X values are OLE automation dates (DateTime.ToOADate()).</summary>
        public ChartValueType XValueType { get { return _xValueType; } set { _xValueType = value; Link.Invalidate(); } }
        /// <summary>Tool tip of the points; #VALX{format} and #VAL{format} stand for a point's X
        /// and first Y value.</summary>
        public string ToolTip { get { return _toolTip; } set { _toolTip = value; Link.Invalidate(); } }
        public MarkerStyle MarkerStyle { get { return _markerStyle; } set { _markerStyle = value; Link.Invalidate(); } }
        /// <summary>Name of the legend listing the series (empty: the first legend).</summary>
        public string Legend { get { return _legend; } set { _legend = value; Link.Invalidate(); } }
        /// <summary>Color.Empty: from the default palette.</summary>
        public Color Color { get { return _color; } set { _color = value; Link.Invalidate(); } }
        /// <summary>Name of the chart area the series is drawn in (empty: the first one).</summary>
        public string ChartArea { get { return _chartArea; } set { _chartArea = value; Link.Invalidate(); } }
        /// <summary>Line width in pixels.</summary>
        public int BorderWidth { get { return _borderWidth; } set { _borderWidth = value; Link.Invalidate(); } }
        public bool IsVisibleInLegend { get { return _isVisibleInLegend; } set { _isVisibleInLegend = value; Link.Invalidate(); } }
        public DataPointCollection Points { get; }

        internal bool XIsDate { get { return _xValueType == ChartValueType.Time; } }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(ChartLink link) : base(link) { }

        internal override void Attach(Series item, bool attach)
        {
            item.Link.Chart = attach ? Link.Chart : null;
        }
    }

    public class DataPoint
    {
        internal Series Owner;
        private double _xValue;
        private double[] _yValues;
        private string _toolTip = "";

        public DataPoint(double xValue, double yValue)
        {
            _xValue = xValue;
            _yValues = new[] { yValue };
        }

        private void Changed()
        {
            var owner = Owner;
            if (owner != null) owner.Link.Invalidate();
        }

        public double XValue { get { return _xValue; } set { _xValue = value; Changed(); } }

        public double[] YValues
        {
            get { return _yValues; }
            set
            {
                _yValues = value;
                Changed();
            }
        }

        /// <summary>The point's own tool tip, or its series' when it has none.</summary>
        public string ToolTip
        {
            get
            {
                return _toolTip.Length == 0 ? Owner.ToolTip : _toolTip;
            }
            set { _toolTip = value; Changed(); }
        }

        internal double Y { get { return _yValues[0]; } }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        private readonly Series _series;

        internal DataPointCollection(Series series) : base(series.Link)
        {
            _series = series;
        }

        /// <summary>Adds a point and returns its index.</summary>
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        internal override void Attach(DataPoint item, bool attach)
        {
            item.Owner = attach ? _series : null;
        }
    }

    public class Legend
    {
        internal readonly ChartLink Link = new ChartLink();
        private string _name = "";
        private bool _enabled = true;

        public string Name { get { return _name; } set { _name = value; Link.Invalidate(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; Link.Invalidate(); } }
    }

    public class LegendCollection : ChartElementCollection<Legend>
    {
        internal LegendCollection(ChartLink link) : base(link) { }

        internal override void Attach(Legend item, bool attach)
        {
            item.Link.Chart = attach ? Link.Chart : null;
        }
    }

    public class Title
    {
        internal readonly ChartLink Link = new ChartLink();
        private string _name = "", _text = "";

        public string Name { get { return _name; } set { _name = value; Link.Invalidate(); } }
        public string Text { get { return _text; } set { _text = value; Link.Invalidate(); } }
    }

    public class TitleCollection : ChartElementCollection<Title>
    {
        internal TitleCollection(ChartLink link) : base(link) { }

        /// <summary>Adds a title showing the given text (the real library's parameter is "name",
        /// and its new Title(name) shows that text).</summary>
        public Title Add(string name)
        {
            var title = new Title { Text = name };
            Add(title);
            return title;
        }

        internal override void Attach(Title item, bool attach)
        {
            item.Link.Chart = attach ? Link.Chart : null;
        }
    }

    public class CursorEventArgs : EventArgs
    {
        internal CursorEventArgs(double newPosition)
        {
            NewPosition = newPosition;
        }

        /// <summary>The cursor's X value; NaN when there is none.</summary>
        public double NewPosition { get; }
    }

    public class ToolTipEventArgs : EventArgs
    {
        internal ToolTipEventArgs(int x, int y, string text, HitTestResult result)
        {
            X = x;
            Y = y;
            Text = text;
            HitTestResult = result;
        }

        public int X { get; }
        public int Y { get; }
        /// <summary>Starts as the tool tip of the element under the mouse; shown when not empty.</summary>
        public string Text { get; set; }
        public HitTestResult HitTestResult { get; }
    }

    public class HitTestResult
    {
        internal HitTestResult() { }

        public ChartElementType ChartElementType { get; internal set; } = ChartElementType.Nothing;
        /// <summary>The series of the data point hit, else null.</summary>
        public Series Series { get; internal set; }
        /// <summary>Index of the data point hit in its series' Points, else -1.</summary>
        public int PointIndex { get; internal set; } = -1;
    }
}
