/*
 * Keeps each analogue channel's samples in logger time and draws them as step lines in stacked
 * bands over a 60-second window that ends at "now". SetName, SetScale and SetValue fill a Channel
 * record and mark it shown; SetValue also pushes "now" forward to the newest sample, TimeMoved
 * advances it by elapsed time, and both trim old samples. OnPaint divides the height among the
 * shown channels, computes the grid positions once, then draws each band with GetRange, DrawYAxis
 * and BuildStepLine, mapping through XOf and YOf; DrawTimeAxis reuses the same grid positions. The
 * control owns its pens, brushes, string formats and two derived fonts, and disposes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TxlProtoBuf.Utilities;

namespace dPanel.UI
{
    /// <summary>
    /// Scrolling step-line graphs of the analogue channels (index 0..9), one above another, over
    /// the last minute of logger time. A channel is shown once it has been named, scaled or given
    /// a value since the last Reset. Used on the UI thread; the owner repaints it (Invalidate)
    /// after TimeMoved.
    /// </summary>
    public class ScrollingGraph : Control
    {
        /// <summary>
        /// Sizes _channels, _linePens and _valueBrushes; LineColours holds one colour per channel,
        /// ten in all.
        /// </summary>
        private const int ChannelCount = 10;
        /// <summary>
        /// WindowMs is the time that spans the plot width; with GridMs a window holds six or seven
        /// grid lines, seven only when "now" falls on a whole ten seconds.
        /// </summary>
        private const double WindowMs = 60000;
        private const double GridMs = 10000;
        /// <summary>
        /// Pixel margins: AxisWidth on the left for the y labels, ValueWidth on the right for the
        /// latest value.
        /// </summary>
        private const int AxisWidth = 58;
        private const int ValueWidth = 110;

        private static readonly Color[] LineColours =
        {
            Color.RoyalBlue, Color.Crimson, Color.ForestGreen, Color.DarkOrange, Color.DarkViolet,
            Color.Teal, Color.SaddleBrown, Color.DeepPink, Color.Olive, Color.SteelBlue
        };

        private readonly Channel[] _channels = new Channel[ChannelCount];
        /// <summary>
        /// Scratch lists, cleared and refilled on each paint, so drawing does not allocate new
        /// lists every time.
        /// </summary>
        private readonly List<PointF> _points = new List<PointF>();
        private readonly List<float> _gridX = new List<float>();
        private readonly Pen[] _linePens = new Pen[ChannelCount];
        private readonly Brush[] _valueBrushes = new Brush[ChannelCount];
        private readonly Pen _gridPen = new Pen(Color.Gainsboro);
        private readonly Pen _borderPen = new Pen(Color.DarkGray);
        private readonly StringFormat _rightFormat = new StringFormat { Alignment = StringAlignment.Far };
        private readonly StringFormat _ellipsisFormat = new StringFormat(StringFormatFlags.NoWrap)
        {
            Trimming = StringTrimming.EllipsisCharacter,
            LineAlignment = StringAlignment.Center
        };
        /// <summary>
        /// Derived from Font by CreateFonts and rebuilt whenever Font changes.
        /// </summary>
        private Font _titleFont;
        private Font _valueFont;

        // Logger time at the right-hand edge, in ms since the JavaTime base date.
        private bool _hasNow;
        /// <summary>
        /// Meaningful only while _hasNow is set; Reset clears both.
        /// </summary>
        private double _nowMs;

        public ScrollingGraph(IContainer container)
        {
            if (container == null)
                throw new ArgumentNullException("container");
            // Adding the control to the container ties its disposal to the container's; a null
            // container throws first.
            container.Add(this);

            // All drawing happens in OnPaint into an off-screen buffer; ResizeRedraw repaints
            // everything on resize, because band heights and x positions depend on the size.
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw,
                true);
            DoubleBuffered = true;

            // Channel i always draws with colour i, both for its line and for its value text.
            for (var i = 0; i < ChannelCount; i++)
            {
                _channels[i] = new Channel();
                _linePens[i] = new Pen(LineColours[i], 2F);
                _valueBrushes[i] = new SolidBrush(LineColours[i]);
            }
            CreateFonts();
        }

        /// <summary>Forgets all channels and values.</summary>
        public void Reset()
        {
            foreach (var channel in _channels)
                channel.Clear();
            _hasNow = false;
            _nowMs = 0;
            Invalidate();
        }

        /// <summary>Sets the title of graph <paramref name="index"/>.</summary>
        public void SetName(int index, string name)
        {
            if (!IsChannelIndex(index))
                return;
            // Naming alone gives a channel a band, even before it has any samples.
            _channels[index].Shown = true;
            _channels[index].Name = name ?? string.Empty;
            Invalidate();
        }

        /// <summary>Sets the y range and units of graph <paramref name="index"/>.</summary>
        public void SetScale(int index, float min, float max, string units)
        {
            if (!IsChannelIndex(index))
                return;
            var channel = _channels[index];
            channel.Shown = true;
            channel.HasScale = true;
            // Limits given in reverse are swapped, so SetScale(i, 10, 0, ...) stores 0 to 10.
            // Equal limits store a zero range, which GetRange treats as unusable.
            channel.Min = Math.Min(min, max);
            channel.Max = Math.Max(min, max);
            channel.Units = units == null ? string.Empty : units.Trim();
            Invalidate();
        }

        /// <summary>
        /// Adds a sample at logger time <paramref name="time"/>; it holds until the next one. The
        /// newest time seen becomes "now" if it is later. Repainting is left to the owner.
        /// </summary>
        public void SetValue(int index, JavaTime time, float value)
        {
            if (time == null)
                throw new ArgumentNullException("time");
            if (!IsChannelIndex(index))
                return;

            var channel = _channels[index];
            channel.Shown = true;
            // Samples are appended in call order without sorting; Trim and BuildStepLine walk the
            // list as if it runs forward in time.
            var sample = new Sample(time.MilliSecondsSinceBaseDate, value);
            channel.Samples.Add(sample);

            // "Now" only ever moves forward. An older sample is still stored, and XOf clamps it to
            // the left edge if it falls before the window.
            if (!_hasNow || sample.TimeMs > _nowMs)
            {
                _nowMs = sample.TimeMs;
                _hasNow = true;
            }
            // Only this channel is trimmed here; the others are trimmed when TimeMoved shifts the
            // window.
            Trim(channel);
        }

        /// <summary>Moves "now" on by the PC time elapsed, so the graphs scroll left.</summary>
        public void TimeMoved(double elapsedMilliseconds)
        {
            // Until the first sample there is no "now" to advance, so elapsed time is ignored.
            if (!_hasNow)
                return;
            _nowMs += elapsedMilliseconds;
            // Every channel is trimmed, because the start of the window has moved for all of them.
            foreach (var channel in _channels)
                Trim(channel);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            // The bold title and larger value fonts are rebuilt from the new Font before the base
            // class raises FontChanged.
            CreateFonts();
            base.OnFontChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;

            // The shown count sets how many bands the height is split into.
            var shown = 0;
            foreach (var channel in _channels)
            {
                if (channel.Shown)
                    shown++;
            }
            if (shown == 0)
            {
                g.DrawString("No analogue channels", Font, SystemBrushes.GrayText, 8, 8);
                return;
            }

            // A row for the time labels is reserved only once there is a "now".
            var timeAxisHeight = _hasNow ? Font.Height + 4 : 0;
            // For example, a height of 300 with a font height of 13 leaves 283 pixels; three shown
            // channels get 94.33 each, truncated to bands 0 to 94, 94 to 188 and 188 to 283.
            var bandHeight = (float)(ClientSize.Height - timeAxisHeight) / shown;
            var left = AxisWidth;
            // Keeps the plot at least 10 pixels wide even when the control is narrower than both
            // margins together.
            var right = Math.Max(left + 10, ClientSize.Width - ValueWidth);
            // Computed once per paint and shared by every band and by DrawTimeAxis.
            FindGridLines(left, right);

            var band = 0;
            // Bands are handed out in channel index order, skipping channels that are not shown.
            for (var index = 0; index < ChannelCount; index++)
            {
                if (!_channels[index].Shown)
                    continue;
                var top = (int)(band * bandHeight);
                var bottom = (int)((band + 1) * bandHeight);
                DrawGraph(g, index, top, bottom, left, right);
                band++;
            }

            if (_hasNow)
                DrawTimeAxis(g, left, right, ClientSize.Height - timeAxisHeight + 1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                for (var i = 0; i < ChannelCount; i++)
                {
                    _linePens[i].Dispose();
                    _valueBrushes[i].Dispose();
                }
                _gridPen.Dispose();
                _borderPen.Dispose();
                _rightFormat.Dispose();
                _ellipsisFormat.Dispose();
                if (_titleFont != null)
                    _titleFont.Dispose();
                if (_valueFont != null)
                    _valueFont.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DrawGraph(Graphics g, int index, int top, int bottom, int left, int right)
        {
            var channel = _channels[index];
            // An unnamed channel gets a 1-based title, so index 0 shows "Analogue 1".
            var title = channel.Name.Length > 0
                ? channel.Name
                : string.Format(CultureInfo.CurrentCulture, "Analogue {0}", index + 1);
            g.DrawString(title, _titleFont, SystemBrushes.ControlText,
                new RectangleF(left, top + 1, right - left, _titleFont.Height), _ellipsisFormat);

            // The plot sits below the title, and its bottom is kept at least four pixels below its
            // top, so a very short band still gets a sliver of plot.
            var plot = Rectangle.FromLTRB(left, top + _titleFont.Height + 2, right, Math.Max(top + _titleFont.Height + 6, bottom - 3));
            g.FillRectangle(Brushes.White, plot);
            foreach (var x in _gridX)
                g.DrawLine(_gridPen, x, plot.Top, x, plot.Bottom);
            // The horizontal grid line marks the middle of the min-to-max range.
            var middle = (plot.Top + plot.Bottom) / 2;
            g.DrawLine(_gridPen, plot.Left, middle, plot.Right, middle);

            float min;
            float max;
            GetRange(channel, out min, out max);
            DrawYAxis(g, channel, plot, min, max);

            var samples = channel.Samples;
            if (samples.Count > 0)
            {
                BuildStepLine(samples, plot, min, max);
                // DrawLines needs at least two points; a single point is not drawn.
                if (_points.Count > 1)
                    g.DrawLines(_linePens[index], _points.ToArray());
            }
            g.DrawRectangle(_borderPen, plot);

            // Shows the newest sample with three decimals and its units, or "-" when the channel
            // holds no samples.
            var valueText = "-";
            if (samples.Count > 0)
            {
                valueText = samples[samples.Count - 1].Value.ToString("0.000", CultureInfo.CurrentCulture);
                if (channel.Units.Length > 0)
                    valueText += " " + channel.Units;
            }
            g.DrawString(valueText, _valueFont, _valueBrushes[index],
                new RectangleF(right + 6, plot.Top, ClientSize.Width - right - 8, plot.Height), _ellipsisFormat);
        }

        private void DrawYAxis(Graphics g, Channel channel, Rectangle plot, float min, float max)
        {
            var fontHeight = Font.Height;
            // The max label is right-aligned to end three pixels left of the plot. The min label
            // is added only when two labels fit in the plot height, and the units only when three
            // fit.
            var x = plot.Left - 3;
            var width = plot.Left - 4;
            g.DrawString(FormatAxisValue(max), Font, SystemBrushes.ControlText,
                new RectangleF(0, plot.Top - 2, x, fontHeight), _rightFormat);
            if (plot.Height >= 2 * fontHeight)
            {
                g.DrawString(FormatAxisValue(min), Font, SystemBrushes.ControlText,
                    new RectangleF(0, plot.Bottom - fontHeight + 2, x, fontHeight), _rightFormat);
            }
            if (channel.Units.Length > 0 && plot.Height >= 3 * fontHeight)
            {
                g.DrawString(channel.Units, Font, SystemBrushes.GrayText,
                    new RectangleF(2, (plot.Top + plot.Bottom - fontHeight) / 2F, width, fontHeight), _rightFormat);
            }
        }

        private void DrawTimeAxis(Graphics g, int left, int right, int top)
        {
            // The grid lines fall on whole ten seconds of logger time, so they scroll with it.
            // Labels that would overlap the previous one, or run off the sides, are left out.
            var first = Math.Ceiling((_nowMs - WindowMs) / GridMs) * GridMs;
            var i = 0;
            var previousRight = float.MinValue;
            // The index i advances with t, so _gridX[i] is the position of time t; a time before
            // the base date is skipped but still advances i, which keeps the two in step.
            for (var t = first; t <= _nowMs && i < _gridX.Count; t += GridMs, i++)
            {
                if (t < 0)
                    continue;
                // The cast to ulong needs a non-negative time, which the check above ensures.
                var text = JavaTime.DateTimeFrom((ulong)t).ToString("HH:mm:ss", CultureInfo.CurrentCulture);
                var width = g.MeasureString(text, Font).Width;
                var x = _gridX[i] - width / 2;
                // A label may reach half a margin past the plot on either side, and it must start
                // at least four pixels after the end of the previous label.
                if (x < left - AxisWidth / 2 || x + width > right + ValueWidth / 2 || x < previousRight + 4)
                    continue;
                g.DrawString(text, Font, SystemBrushes.ControlText, x, top);
                previousRight = x + width;
            }
        }

        private void FindGridLines(int left, int right)
        {
            _gridX.Clear();
            if (!_hasNow)
                return;
            // For example, with now at 125000 the value (125000 - 60000) / 10000 = 6.5 rounds up
            // to 7, so the lines fall at 70000, 80000 and so on up to 120000.
            var first = Math.Ceiling((_nowMs - WindowMs) / GridMs) * GridMs;
            for (var t = first; t <= _nowMs; t += GridMs)
                _gridX.Add(XOf(t, left, right));
        }

        /// <summary>
        /// Builds the step line into _points. Samples that fall in one pixel column become a
        /// single vertical stroke, so the point count stays within a few per column.
        /// </summary>
        private void BuildStepLine(List<Sample> samples, Rectangle plot, float min, float max)
        {
            // Each pass takes the run of consecutive samples that round to the same pixel column
            // and emits first, low, high and last for that column; low and high are pixel y
            // values, so low is the larger value.
            _points.Clear();
            var lastY = 0F;
            var i = 0;
            while (i < samples.Count)
            {
                var x = (float)Math.Round(XOf(samples[i].TimeMs, plot.Left, plot.Right));
                var first = YOf(samples[i].Value, plot, min, max);
                var low = first;
                var high = first;
                var last = first;
                i++;
                while (i < samples.Count && (float)Math.Round(XOf(samples[i].TimeMs, plot.Left, plot.Right)) == x)
                {
                    last = YOf(samples[i].Value, plot, min, max);
                    low = Math.Min(low, last);
                    high = Math.Max(high, last);
                    i++;
                }

                // A point at the previous level in this column draws the horizontal step into it
                // before the vertical jump.
                if (_points.Count > 0)
                    AddPoint(x, lastY);
                AddPoint(x, first);
                AddPoint(x, low);
                AddPoint(x, high);
                AddPoint(x, last);
                lastY = last;
            }
            // The steady value runs on to now.
            AddPoint(plot.Right, lastY);
        }

        /// <summary>
        /// Drops a point equal to the last one, for example when low or high equals first, so the
        /// run adds no points that repeat.
        /// </summary>
        private void AddPoint(float x, float y)
        {
            if (_points.Count > 0)
            {
                var previous = _points[_points.Count - 1];
                if (previous.X == x && previous.Y == y)
                    return;
            }
            _points.Add(new PointF(x, y));
        }

        private float XOf(double timeMs, int left, int right)
        {
            // For example, with the plot from 58 to 400, a sample 30 s old gives 400 - 30000 × 342
            // / 60000 = 229. Older times clamp to the left edge and later times to the right.
            var x = right - (_nowMs - timeMs) * (right - left) / WindowMs;
            return (float)Math.Max(left, Math.Min(right, x));
        }

        private static float YOf(float value, Rectangle plot, float min, float max)
        {
            // Values outside the range ride on the edge of the plot.
            var y = plot.Bottom - (value - (double)min) * plot.Height / (max - (double)min);
            return (float)Math.Max(plot.Top, Math.Min(plot.Bottom, y));
        }

        private static void GetRange(Channel channel, out float min, out float max)
        {
            // A scale is used only when Max exceeds Min; a zero-width scale falls back to fitting
            // the samples.
            if (channel.HasScale && channel.Max > channel.Min)
            {
                min = channel.Min;
                max = channel.Max;
                return;
            }

            // Without a usable scale, fit the samples held.
            var low = double.MaxValue;
            var high = double.MinValue;
            foreach (var sample in channel.Samples)
            {
                low = Math.Min(low, sample.Value);
                high = Math.Max(high, sample.Value);
            }
            // Here low > high means the channel holds no samples: a zero-width scale widens by 1
            // on each side (5 to 5 becomes 4 to 6), and without a scale the range is 0 to 1.
            if (low > high)
            {
                low = channel.HasScale ? channel.Min - 1 : 0;
                high = channel.HasScale ? channel.Max + 1 : 1;
            }
            else if (high - low < 1e-6 * Math.Max(1, Math.Abs(high)))
            {
                // Flat data gets a margin of 10 percent of its value, and at least 1: all values
                // at 20 give 18 to 22, all at 0 give -1 to 1.
                var margin = Math.Max(1, Math.Abs(high) * 0.1);
                low -= margin;
                high += margin;
            }
            else
            {
                // Spread data is padded by 5 percent at each end: samples from 10 to 30 give 9 to
                // 31.
                var margin = (high - low) * 0.05;
                low -= margin;
                high += margin;
            }
            min = (float)low;
            max = (float)high;
        }

        private static string FormatAxisValue(float value)
        {
            // Up to two decimals with trailing zeros dropped, so 2.5 shows "2.5" and 3 shows "3".
            return value.ToString("0.##", CultureInfo.CurrentCulture);
        }

        private void Trim(Channel channel)
        {
            // Keep the last sample before the window, so the line starts at the left edge.
            var start = _nowMs - WindowMs;
            var samples = channel.Samples;
            // For example, with the window starting at 60000 and samples at 50000, 55000 and
            // 65000, the loop stops at index 1 (55000) and only 50000 is removed.
            var keepFrom = 0;
            while (keepFrom + 1 < samples.Count && samples[keepFrom + 1].TimeMs <= start)
                keepFrom++;
            if (keepFrom > 0)
                samples.RemoveRange(0, keepFrom);
        }

        private static bool IsChannelIndex(int index)
        {
            return index >= 0 && index < ChannelCount;
        }

        private void CreateFonts()
        {
            // The old fonts are disposed only after the new ones exist, so the fields never refer
            // to a disposed font.
            var oldTitle = _titleFont;
            var oldValue = _valueFont;
            _titleFont = new Font(Font, FontStyle.Bold);
            _valueFont = new Font(Font.FontFamily, Font.Size * 1.2F, FontStyle.Bold, Font.Unit);
            if (oldTitle != null)
                oldTitle.Dispose();
            if (oldValue != null)
                oldValue.Dispose();
        }

        /// <summary>
        /// One reading: its logger time in milliseconds since the JavaTime base date, and its
        /// value.
        /// </summary>
        private struct Sample
        {
            public Sample(double timeMs, float value)
            {
                TimeMs = timeMs;
                Value = value;
            }

            public readonly double TimeMs;
            public readonly float Value;
        }

        /// <summary>
        /// Per-channel settings and samples; Clear returns a channel to its hidden default state.
        /// </summary>
        private class Channel
        {
            public readonly List<Sample> Samples = new List<Sample>();
            /// <summary>
            /// Decides whether the channel gets a band in OnPaint.
            /// </summary>
            public bool Shown;
            public string Name = string.Empty;
            public bool HasScale;
            public float Min;
            public float Max;
            public string Units = string.Empty;

            public void Clear()
            {
                Samples.Clear();
                Shown = false;
                Name = string.Empty;
                HasScale = false;
                Min = 0;
                Max = 0;
                Units = string.Empty;
            }
        }
    }
}
