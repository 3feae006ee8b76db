// Stand-in for the outside gauge control that the form's designer uses; no package registry
// serves it. It is compiled into the program, as the control's own source file would be, and
// holds only the properties that the designer sets. It paints the base arc, the scale lines, the
// scale numbers and the needle from them: MinValue sits at BaseArcStart and MaxValue at
// BaseArcStart + BaseArcSweep, in degrees clockwise from 3 o'clock around Center.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms
{
    /// <summary>
    /// Only Gray is defined in this stub, while the real gauge's needle color enum also offers
    /// colors such as Red, Green and Blue.
    /// </summary>
    public enum AGaugeNeedleColor
    {
        Gray
    }

    /// <summary>
    /// Only Advance is defined here, while the real gauge also has a simple needle type; this stub
    /// draws every needle as a plain line from Center with a filled hub.
    /// </summary>
    public enum NeedleType
    {
        Advance
    }

    public class AGauge : Control
    {
        private float value;

        public AGauge()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public Color BaseArcColor { get; set; }
        public int BaseArcRadius { get; set; }
        public int BaseArcStart { get; set; }
        public int BaseArcSweep { get; set; }
        public int BaseArcWidth { get; set; }
        public Point Center { get; set; }
        public float MaxValue { get; set; }
        public float MinValue { get; set; }
        public AGaugeNeedleColor NeedleColor1 { get; set; }
        public Color NeedleColor2 { get; set; }
        public int NeedleRadius { get; set; }
        public NeedleType NeedleType { get; set; }
        public int NeedleWidth { get; set; }
        public Color ScaleLinesInterColor { get; set; }
        public int ScaleLinesInterInnerRadius { get; set; }
        public int ScaleLinesInterOuterRadius { get; set; }
        public int ScaleLinesInterWidth { get; set; }
        public Color ScaleLinesMajorColor { get; set; }
        public int ScaleLinesMajorInnerRadius { get; set; }
        public int ScaleLinesMajorOuterRadius { get; set; }
        public float ScaleLinesMajorStepValue { get; set; }
        public int ScaleLinesMajorWidth { get; set; }
        public Color ScaleLinesMinorColor { get; set; }
        public int ScaleLinesMinorInnerRadius { get; set; }
        public int ScaleLinesMinorOuterRadius { get; set; }
        public int ScaleLinesMinorTicks { get; set; }
        public int ScaleLinesMinorWidth { get; set; }
        public Color ScaleNumbersColor { get; set; }
        public string ScaleNumbersFormat { get; set; }
        public int ScaleNumbersRadius { get; set; }
        public int ScaleNumbersRotation { get; set; }
        public int ScaleNumbersStartScaleLine { get; set; }
        public int ScaleNumbersStepScaleLines { get; set; }

        public float Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The angle in degrees, clockwise from 3 o'clock, at which a scale value lies.
        /// </summary>
        private float AngleOf(float scaleValue)
        {
            float clamped = Math.Max(MinValue, Math.Min(MaxValue, scaleValue));
            return BaseArcStart + (clamped - MinValue) / (MaxValue - MinValue) * BaseArcSweep;
        }

        private PointF PointAt(float angle, float radius)
        {
            double radians = angle * Math.PI / 180.0;
            return new PointF(Center.X + (float)(radius * Math.Cos(radians)), Center.Y + (float)(radius * Math.Sin(radians)));
        }

        private void DrawScaleLine(Graphics g, float scaleValue, Color color, int width, int inner, int outer)
        {
            float angle = AngleOf(scaleValue);
            using (Pen pen = new Pen(color, width))
                g.DrawLine(pen, PointAt(angle, inner), PointAt(angle, outer));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (Pen arc = new Pen(BaseArcColor, BaseArcWidth))
                g.DrawArc(arc, Center.X - BaseArcRadius, Center.Y - BaseArcRadius, 2 * BaseArcRadius, 2 * BaseArcRadius, BaseArcStart, BaseArcSweep);

            int majorLines = ScaleLinesMajorStepValue > 0 ? (int)Math.Floor((MaxValue - MinValue) / ScaleLinesMajorStepValue + 0.0001f) : 0;
            for (int line = 0; line <= majorLines; line++)
            {
                float major = MinValue + line * ScaleLinesMajorStepValue;
                if (line < majorLines)
                {
                    // The minor ticks split each major step, with the intermediate line half-way.
                    for (int tick = 1; tick <= ScaleLinesMinorTicks; tick++)
                        DrawScaleLine(g, major + tick * ScaleLinesMajorStepValue / (ScaleLinesMinorTicks + 1), ScaleLinesMinorColor, ScaleLinesMinorWidth, ScaleLinesMinorInnerRadius, ScaleLinesMinorOuterRadius);
                    DrawScaleLine(g, major + ScaleLinesMajorStepValue / 2, ScaleLinesInterColor, ScaleLinesInterWidth, ScaleLinesInterInnerRadius, ScaleLinesInterOuterRadius);
                }
                DrawScaleLine(g, major, ScaleLinesMajorColor, ScaleLinesMajorWidth, ScaleLinesMajorInnerRadius, ScaleLinesMajorOuterRadius);

                if (line >= ScaleNumbersStartScaleLine && (line - ScaleNumbersStartScaleLine) % Math.Max(1, ScaleNumbersStepScaleLines) == 0)
                {
                    string text = ScaleNumbersFormat == null ? major.ToString() : major.ToString(ScaleNumbersFormat);
                    SizeF size = g.MeasureString(text, Font);
                    PointF at = PointAt(AngleOf(major), ScaleNumbersRadius);
                    using (Brush brush = new SolidBrush(ScaleNumbersColor))
                        g.DrawString(text, Font, brush, at.X - size.Width / 2, at.Y - size.Height / 2);
                }
            }

            using (Pen needle = new Pen(Color.FromName(NeedleColor1.ToString()), NeedleWidth))
                g.DrawLine(needle, Center, PointAt(AngleOf(value), NeedleRadius));
            using (Brush hub = new SolidBrush(NeedleColor2))
                g.FillEllipse(hub, Center.X - 3 - NeedleWidth, Center.Y - 3 - NeedleWidth, 6 + 2 * NeedleWidth, 6 + 2 * NeedleWidth);
        }
    }
}
