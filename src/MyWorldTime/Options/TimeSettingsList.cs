using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;

namespace MyWorldTime.Options
{
    /// <summary>
    /// The times of the clock window, in order. The visible ones stand side by side, each a column
    /// of its name, date and time on its own gradient.
    /// </summary>
    public class TimeSettingsList
    {
        private const int Padding = 6;

        public List<TimeSettings> _timeList = new List<TimeSettings>();

        public List<TimeSettings> TimeList
        {
            get { return _timeList; }
            set { _timeList = value; }
        }

        /// <summary>
        /// Appends a new entry with the default settings and returns it.
        /// </summary>
        public TimeSettings Add()
        {
            TimeSettings ts = new TimeSettings();
            _timeList.Add(ts);
            return ts;
        }

        /// <summary>
        /// Gives an empty list, as on a first run, one entry of local time.
        /// </summary>
        public void AddDefault()
        {
            if (_timeList.Count == 0)
            {
                Add().Name = "Local Time";
            }
        }

        public Size GetRequiredSize(Graphics g)
        {
            Size size = new Size();
            foreach (Column column in GetColumns())
            {
                Size columnSize = GetColumnSize(g, column);
                size.Width += columnSize.Width;
                size.Height = Math.Max(size.Height, columnSize.Height);
            }
            return size;
        }

        /// <summary>
        /// Paints the visible entries from the top left of rect, over the required size only.
        /// </summary>
        public void Draw(Graphics g, Rectangle rect)
        {
            List<Column> columns = GetColumns();
            List<Size> sizes = columns.ConvertAll(column => GetColumnSize(g, column));
            int height = 0;
            sizes.ForEach(size => height = Math.Max(height, size.Height));

            int x = rect.Left;
            for (int i = 0; i < columns.Count; i++)
            {
                TimeSettings ts = columns[i].Settings;
                Rectangle bounds = new Rectangle(x, rect.Top, sizes[i].Width, height);
                using (LinearGradientBrush back = new LinearGradientBrush(bounds, ts.BackColorFirst, ts.BackColorSecond, (LinearGradientMode)ts.BackColorGradient))
                {
                    g.FillRectangle(back, bounds);
                }

                float y = rect.Top + Padding / 2;
                foreach (Line line in columns[i])
                {
                    if (line.Text == null)
                    {
                        continue;
                    }
                    SizeF textSize = g.MeasureString(line.Text, line.Font);
                    using (SolidBrush brush = new SolidBrush(line.Color))
                    {
                        g.DrawString(line.Text, line.Font, brush, x + (bounds.Width - textSize.Width) / 2, y);
                    }
                    y += textSize.Height;
                }
                x += bounds.Width;
            }
        }

        /// <summary>
        /// The visible entries as text, one a line, for the tooltip of the hidden window.
        /// </summary>
        public string GetShortText()
        {
            List<string> lines = new List<string>();
            foreach (Column column in GetColumns())
            {
                lines.Add(string.Join("  ", column.FindAll(line => line.Text != null).ConvertAll(line => line.Text)));
            }
            return string.Join("\n", lines);
        }

        private class Line
        {
            public string Text;
            public Font Font;
            public Color Color;

            public Line(string text, Font font, Color color)
            {
                Text = text;
                Font = font;
                Color = color;
            }
        }

        /// <summary>
        /// The lines of one visible entry, and the entry.
        /// </summary>
        private class Column : List<Line>
        {
            public TimeSettings Settings;
        }

        /// <summary>
        /// The lines of each visible entry: name, date and time, the text null where not shown.
        /// The date is compared with the first visible entry's: "Show date on first only" leaves
        /// out a date that is the same, "Hide day of week if same as first" its day of week.
        /// </summary>
        private List<Column> GetColumns()
        {
            List<Column> columns = new List<Column>();
            TimeSettings first = null;
            DateTime firstDate = DateTime.MinValue;
            foreach (TimeSettings ts in _timeList)
            {
                if (!ts.Visible)
                {
                    continue;
                }
                DateTime now = ts.Now;
                if (first == null)
                {
                    first = ts;
                    firstDate = now.Date;
                }
                bool sameDate = ts != first && now.Date == firstDate;

                string date = null;
                if (ts.ShowDate && !(ts.ShowDateFirstOnly && sameDate))
                {
                    string format = ts.DateFormat;
                    if (ts.HideDayIfSame && sameDate)
                    {
                        format = Regex.Replace(format, "d{3,}", "").Trim();
                    }
                    date = format.Length == 0 ? null : now.ToString(format);
                }

                Column column = new Column();
                column.Settings = ts;
                column.Add(new Line(ts.ShowName ? ts.Name : null, ts.NameFont, ts.NameColor));
                column.Add(new Line(date, ts.DateFont, ts.DateColor));
                column.Add(new Line(ts.ShowTime ? now.ToString(ts.TimeFormat) : null, ts.TimeFont, ts.TimeColor));
                columns.Add(column);
            }
            return columns;
        }

        private static Size GetColumnSize(Graphics g, Column column)
        {
            SizeF size = new SizeF(0, Padding);
            foreach (Line line in column)
            {
                if (line.Text != null)
                {
                    SizeF textSize = g.MeasureString(line.Text, line.Font);
                    size.Width = Math.Max(size.Width, textSize.Width);
                    size.Height += textSize.Height;
                }
            }
            return new Size((int)Math.Ceiling(size.Width) + 2 * Padding, (int)Math.Ceiling(size.Height));
        }
    }
}
