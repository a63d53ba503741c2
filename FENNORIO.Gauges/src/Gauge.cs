/*
 * Hosts one configurable gauge inside a Dundas GaugeContainer and rebuilds all of its Dundas
 * content from plain fields. The GaugeType setter maps the chosen type to a Dundas kind (circular,
 * linear, numeric or LED state). BuildGauge clears every Dundas collection and calls the matching
 * builder, which creates the gauge, scale, ranges and labels from the stored settings. Live
 * readings arrive through the write-only ECMValue setter, which scales the raw value and writes it
 * to the item the builder put at index 0, so a build must come before any reading. Settings
 * round-trip through Serialize and Deserialize as attributes of one Gauge element, and the cursor
 * helpers sort design-mode mouse positions into move and resize zones.
 */
namespace FENNORIO.Gauges
{
    using Dundas.Gauges.WinControl;
    using FENNORIO.Collections;
    using FENNORIO.Common;
    using FENNORIO.Configuration;
    using FENNORIO.Interfaces;
    using FENNORIO.PropertySheets;
    using System;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    public partial class Gauge : GaugeContainer, IVisualSerializer, ISelectableDesignerObject
    {
        private const double ESTIMATED_PERCENT = 0.65;
        /// <summary>
        /// Backing field for IsSelected. Its setter also repaints the control, and any numeric
        /// indicators, in the highlight colour or in white.
        /// </summary>
        private bool _IsSelected;
        /// <summary>
        /// Serialize reads this field directly. Other code in this class goes through the GaugeType
        /// property, whose setter also derives the Dundas kind and, on a new gauge, the default
        /// size.
        /// </summary>
        private Common.GaugeTypes _GaugeType;
        /// <summary>
        /// Identifier of the parameter this gauge shows. This class only stores it, saves it, loads
        /// it and hands it to and from the properties dialog.
        /// </summary>
        private long _ECMParameterID;
        /// <summary>
        /// Start value for the circular pointer, and the value Serialize writes as ECMValue. The
        /// ECMValue setter writes each scaled reading to the built indicators, not to this field.
        /// </summary>
        private double _ECMValue;
        /// <summary>
        /// The scale ends are kept as decimal and converted to double by SetScaleValues when they
        /// reach a built scale. The linear Auto tick interval is also computed from them.
        /// </summary>
        private decimal _ScaleStart;
        private decimal _ScaleEnd;
        /// <summary>
        /// Defaults used when a saved gauge has no angle attributes.
        /// </summary>
        private decimal _SweepAngle = 300M;
        private decimal _StartAngle = 30M;
        private bool _ShowMajorTicks = true;
        private bool _ShowMinorTicks = true;
        private Common.MajorTickTypes _MajorTickType = Common.MajorTickTypes.Automatic;
        private int _CustomTickValue;
        private Common.MajorTickTypes _MinorTickType = Common.MajorTickTypes.Automatic;
        /// <summary>
        /// Major tick size applied by SetTickValues whenever major ticks are shown.
        /// BuildLinearGauge first sets the major mark to 30 x 5, and SetTickValues then replaces
        /// both with these fields, so the fixed values stand only while major ticks are off.
        /// </summary>
        private int _MajorTickLength = 14;
        private int _MajorTickWidth = 6;
        /// <summary>
        /// Minor tick interval, used only when MinorTickType is not Automatic. In Automatic mode
        /// NaN is written instead.
        /// </summary>
        private int _MinorTickInterval;
        private int _MinorTickLength = 2;
        private int _MinorTickWidth = 3;
        /// <summary>
        /// Dundas kind derived from GaugeType by SetDundasGaugeType. BuildGauge, SetAngles,
        /// SetScaleValues, SetTickValues and the IsSelected setter all branch on it.
        /// </summary>
        private DundasGaugeTypes _DundasGaugeType;
        /// <summary>
        /// Scale width and shadow offset. The circular and linear builders apply them only when
        /// FillScale is true, so with FillScale off they are stored and saved but not drawn.
        /// </summary>
        private int _ScaleAppearanceWidth;
        private int _ScaleAppearanceShadow;
        private Color _ScaleFillColor;
        private Color _ScaleBorderColor;
        private Color _PointerFillColor;
        /// <summary>
        /// Start and end of the single tapered band that circular gauges draw. Linear gauges ignore
        /// these and use the three banded values below.
        /// </summary>
        private int _RangeStartValue;
        private int _RangeEndValue;
        private Color _RangeFillColor;
        private Color _RangeFillEndColor;
        /// <summary>
        /// Starts of the three linear bands. Each band ends one below the next start, and the top
        /// band ends at Range3EndValue.
        /// </summary>
        private int _Range1StartValue;
        private int _Range2StartValue;
        private int _Range3StartValue;
        /// <summary>
        /// The top band ends at 100 unless it is set otherwise.
        /// </summary>
        private int _Range3EndValue = 100;
        private Color _Range1Color;
        private Color _Range2Color;
        private Color _Range3Color;
        /// <summary>
        /// These start empty rather than null. Serialize calls ToString on both, and the builders
        /// copy them into label text.
        /// </summary>
        private string _CaptionText = "";
        private string _LegendText = "";
        /// <summary>
        /// Divisor applied to every reading by the ECMValue setter. A value of 0 turns scaling off
        /// and also leaves the "x" factor label empty or absent.
        /// </summary>
        private double _ScaleFactor;
        /// <summary>
        /// Added to every reading after the division by ScaleFactor, so it is in display units, not
        /// raw units.
        /// </summary>
        private double _ScaleOffset;
        private Color _CaptionColor;
        private Color _LegendColor;
        private Color _ScaleFactorColor;
        private bool _FillScale = true;
        private bool _ShowRange = true;
        /// <summary>
        /// Pointer dampening setting for circular and linear gauges. Above 0 it turns dampening on
        /// and is also passed as the sweep time. At 0 or below, dampening is off.
        /// </summary>
        private int _DampeningFactor;
        private int _FontSize = 20;
        /// <summary>
        /// Backing field for ApplicationMode. The mouse, key and double-click handlers check it for
        /// Design before they move, resize, open the properties or fire the move-key event.
        /// </summary>
        private Common.ApplicationModes _AppMode;
        /// <summary>
        /// Border setting. BuildGauge and the ApplicationMode setter turn it into a frame border 1
        /// or 0 px wide.
        /// </summary>
        private bool _showBorder;
        private Common.DisplayValueAsEnum _DisplayValueAs;
        /// <summary>
        /// Shared configuration instance. BuildGauge subscribes to its selection collection and
        /// clipboard, and the right-click handler checks its enabled features before it shows the
        /// menu.
        /// </summary>
        private Config config = Config.Instance;
        /// <summary>
        /// Menu text for the mode-switch item. The ApplicationMode setter picks the text that names
        /// the other mode.
        /// </summary>
        private string DesignModeTitle = "Design Mode";
        /// <summary>
        /// Set on a left press while the cursor is Hand, and cleared on mouse up. While it is set,
        /// SetModificationCursor leaves the cursor alone.
        /// </summary>
        private bool _Moving;
        /// <summary>
        /// Set on a left press while any resize cursor shows, and cleared on mouse up. While it is
        /// set, each mouse move is passed to ResizeGauge.
        /// </summary>
        private bool _Resizing;
        /// <summary>
        /// Press point inside the control, recorded when a move starts and exposed through
        /// MouseOffset.
        /// </summary>
        private Point _MouseOffset;
        /// <summary>
        /// Zone under the mouse. It is refreshed on every design-mode mouse move, and ResizeGauge
        /// reads it to decide which edges follow the drag.
        /// </summary>
        private Common.CursorLocations MouseResizeLocation;
        /// <summary>
        /// Composite format for the number label. BuildNumericGauge builds it, and the ECMValue
        /// setter reads it on each numeric update.
        /// </summary>
        private string _numericFormatString = string.Empty;
        private bool _numericShowCaption;
        private bool _numericShowUnits;
        private bool _numericShowScale;
        /// <summary>
        /// Pixel widths of the caption, number and units columns of the numeric display.
        /// BuildNumericGauge turns them into percentages and sizes the control from their sum.
        /// </summary>
        private int _numericCaptionWidth;
        private int _numericNumberWidth;
        private int _numericUnitsWidth;
        private Color _numericTextColor;
        private Color _numericNumberColor;
        /// <summary>
        /// Stored, saved, loaded and passed to the properties dialog. None of the builders reads
        /// it.
        /// </summary>
        private int _numericNumOfDigits;
        private int _numericNumOfDecimals;
        /// <summary>
        /// Font size for the numeric labels. The Font constructor used takes it in points, and
        /// BuildNumericGauge sets the control height to this value plus 10.
        /// </summary>
        private int _numericFontSize;
        /// <summary>
        /// Stays true until the first BuildGauge, and gates the default sizes in
        /// SetDundasGaugeType.
        /// </summary>
        private bool _NewGauge = true;
        /// <summary>
        /// Menu text shown while in design mode, naming the mode that the item switches to.
        /// </summary>
        private string NormalModeTitle = "Normal Mode";

        /// <summary>
        /// Builds a gauge from explicit settings, as for a new gauge. Fields are written directly,
        /// then the type and display mode are set, and the gauge is built last.
        /// </summary>
        public Gauge(Common.ApplicationModes Mode, Common.GaugeTypes Type, decimal ScaleStartValue, decimal ScaleEndValue, decimal sweepAngle, decimal startAngle, bool ShowMajorTicks, bool ShowMinorTicks, Common.MajorTickTypes MajorTickType, int MajorTickValue, int MajorTickLength, int MajorTickWidth, Common.MajorTickTypes MinorTickType, int MinorTickValue, int MinorTickLength, int MinorTickWidth, int ScaleAppearanceWidth, int ScaleAppearanceShadow, Color ScaleFillColor, Color ScaleBorderColor, Color PointerFillColor, int RangeStartValue, int RangeEndValue, Color RangeFillColor, Color RangeFillEndColor, int Range1StartValue, int Range2StartValue, int Range3StartValue, int Range3EndValue, Color Range1Color, Color Range2Color, Color Range3Color, string CaptionText, string LegendText, double ScaleFactor, double ScaleOffset, Color CaptionColor, Color LegendColor, Color ScaleFactorColor, bool FillScale, bool ShowRange, long ECMParameterID, int DampeningFactor, bool numericShowCaption, bool numericShowUnits, bool numericShowScale, int numericCaptionWidth, int numericNumberWidth, int numericUnitsWidth, Color numericTextColor, Color numericNumberColor, int numericNumOfDigits, int numericNumOfDecimals, int numericFontSize, bool showBorder, Common.DisplayValueAsEnum displayValueAs)
        {
            // This must run first. It creates the menu items that the ApplicationMode setter
            // writes to, and without them that setter would hit a null menu item.
            this.InitializeComponent();
            // In Design mode this sets a 1 px border. In any other mode it clears the selection
            // highlight. BuildGauge sets the border width again from ShowBorder at the end of the
            // constructor.
            this.ApplicationMode = Mode;
            // Writing the fields directly skips the SetScaleValues, SetAngles and SetTickValues
            // calls that the property setters make. At this point those calls would find no built
            // gauge anyway.
            this._ScaleStart = ScaleStartValue;
            this._ScaleEnd = ScaleEndValue;
            this._StartAngle = startAngle;
            this._SweepAngle = sweepAngle;
            this._ShowMajorTicks = ShowMajorTicks;
            this._ShowMinorTicks = ShowMinorTicks;
            this._MajorTickType = MajorTickType;
            this._CustomTickValue = MajorTickValue;
            this._MajorTickLength = MajorTickLength;
            this._MajorTickWidth = MajorTickWidth;
            this._MinorTickType = MinorTickType;
            this._MinorTickInterval = MinorTickValue;
            // Unlike its neighbours, this goes through the property. Its SetTickValues call finds
            // no built gauge and changes nothing.
            this.MinorTickLength = MinorTickLength;
            this.MinorTickWidth = MinorTickWidth;
            this._ScaleAppearanceWidth = ScaleAppearanceWidth;
            this._ScaleAppearanceShadow = ScaleAppearanceShadow;
            this._ScaleFillColor = ScaleFillColor;
            this._ScaleBorderColor = ScaleBorderColor;
            this._PointerFillColor = PointerFillColor;
            this._RangeStartValue = RangeStartValue;
            this._RangeEndValue = RangeEndValue;
            this._RangeFillColor = RangeFillColor;
            this._RangeFillEndColor = RangeFillEndColor;
            this._Range1StartValue = Range1StartValue;
            this._Range2StartValue = Range2StartValue;
            this._Range3StartValue = Range3StartValue;
            this._Range3EndValue = Range3EndValue;
            this._Range1Color = Range1Color;
            this._Range2Color = Range2Color;
            this._Range3Color = Range3Color;
            this._CaptionText = CaptionText;
            this._LegendText = LegendText;
            this._ScaleFactor = ScaleFactor;
            this._ScaleOffset = ScaleOffset;
            this._CaptionColor = CaptionColor;
            this._LegendColor = LegendColor;
            this._ScaleFactorColor = ScaleFactorColor;
            this._FillScale = FillScale;
            this._ShowRange = ShowRange;
            this._DampeningFactor = DampeningFactor;
            // BuildGauge reads this to set the container border, overriding the width the
            // ApplicationMode setter chose above.
            this._showBorder = showBorder;
            this._numericShowCaption = numericShowCaption;
            this._numericShowUnits = numericShowUnits;
            this._numericShowScale = numericShowScale;
            this._numericCaptionWidth = numericCaptionWidth;
            this._numericNumberWidth = numericNumberWidth;
            this._numericUnitsWidth = numericUnitsWidth;
            this._numericTextColor = numericTextColor;
            this._numericNumberColor = numericNumberColor;
            this._numericNumOfDigits = numericNumOfDigits;
            this._numericNumOfDecimals = numericNumOfDecimals;
            this._numericFontSize = numericFontSize;
            // Must be set before BuildGauge, which builds the numeric format string from it.
            this.DisplayValueAs = displayValueAs;
            this.ECMParameterID = ECMParameterID;
            // Set last, just before the build. Its setter picks the gauge kind and, while
            // _NewGauge is true, the default size.
            this.GaugeType = Type;
            // BuildGauge switches on the DundasGaugeType that the GaugeType setter has just
            // derived, then clears _NewGauge, so later type changes keep the control's size.
            this.BuildGauge();
        }

        /// <summary>
        /// Builds a gauge from a saved XML node. Deserialize must run before BuildGauge, since the
        /// build reads the loaded settings.
        /// </summary>
        public Gauge(Common.ApplicationModes Mode, XmlNode GaugeDefinition)
        {
            this.InitializeComponent();
            // This is set before Deserialize, while ShowBorder still holds its default. BuildGauge
            // then sets the border width again from the loaded value.
            this.ApplicationMode = Mode;
            this.Deserialize(GaugeDefinition);
            this.BuildGauge();
        }

        /// <summary>
        /// Builds one circular gauge, in a 100 x 100 relative frame, for the three needle types.
        /// </summary>
        private void BuildCircularGauge()
        {
            // Every part is created fresh on each build. BuildGauge has already emptied the
            // container's collections, so these parts replace the previous ones and do not stack
            // on them.
            CircularGauge gauge = new CircularGauge();
            CircularPointer pointer = new CircularPointer();
            CircularRange range = new CircularRange();
            CircularScale scale = new CircularScale();
            GaugeLabel caption = new GaugeLabel();
            GaugeLabel legend = new GaugeLabel();
            GaugeLabel scaleFactorLabel = new GaugeLabel();
            // The gauge spans the whole frame from the origin. The labels added below to the
            // container use the same coordinates and draw over it.
            gauge.Size.Height = 100f;
            gauge.Size.Width = 100f;
            gauge.Location.X = 0f;
            gauge.Location.Y = 0f;
            gauge.BackFrame.FrameStyle = BackFrameStyle.None;
            // Equal fill and gradient end colours give the pointer a solid fill. The same pattern
            // is used for the linear pointer.
            pointer.FillGradientEndColor = this._PointerFillColor;
            pointer.FillColor = this._PointerFillColor;
            // The needle starts at the stored value. Later readings arrive through the ECMValue
            // setter, which writes to this pointer at index 0.
            pointer.Value = this._ECMValue;
            // Dampening is on only for a factor above 0. The factor is also used as the sweep
            // time.
            if (this._DampeningFactor > 0)
            {
                pointer.DampeningEnabled = true;
            }
            else
            {
                pointer.DampeningEnabled = false;
            }
            pointer.DampeningSweepTime = (double) this._DampeningFactor;
            // The single band runs from RangeStartValue to RangeEndValue, converted from int to
            // double. With ShowRange off it is built but not added.
            range.StartValue = (double) this._RangeStartValue;
            range.EndValue = (double) this._RangeEndValue;
            range.FillColor = this._RangeFillColor;
            range.FillGradientEndColor = this._RangeFillEndColor;
            // The range band tapers from width 2 at its start to 10 at its end.
            range.StartWidth = 2f;
            range.EndWidth = 10f;
            // Scale appearance settings apply only when FillScale is set. Otherwise the scale
            // keeps its own defaults.
            if (this._FillScale)
            {
                // The border width is fixed at 1. The width, shadow and both colours come from the
                // fields.
                scale.Width = (float) this._ScaleAppearanceWidth;
                scale.ShadowOffset = (float) this._ScaleAppearanceShadow;
                scale.FillColor = this._ScaleFillColor;
                scale.BorderColor = this._ScaleBorderColor;
                scale.BorderWidth = 1;
            }
            // The caption is the same for all three needle types: along the bottom, centred, full
            // width and in CaptionColor.
            caption.BackGradientEndColor = Color.Empty;
            caption.Location.X = -2f;
            caption.Location.Y = 92f;
            caption.Size.Height = 10f;
            caption.Size.Width = 100f;
            caption.Text = this._CaptionText;
            caption.TextColor = this._CaptionColor;
            caption.TextAlignment = ContentAlignment.BottomCenter;
            // The legend and the scale factor label share size and colour settings here. Their
            // positions are set per type in the switch below.
            legend.BackColor = Color.Empty;
            legend.BackGradientEndColor = Color.Empty;
            legend.Size.Height = 7f;
            legend.Size.Width = 100f;
            legend.Text = this._LegendText;
            legend.TextAlignment = ContentAlignment.MiddleCenter;
            legend.TextColor = this._LegendColor;
            scaleFactorLabel.BackColor = Color.Empty;
            scaleFactorLabel.BackGradientEndColor = Color.Empty;
            scaleFactorLabel.Size.Height = 7f;
            scaleFactorLabel.Size.Width = 100f;
            // "x" plus the factor, for example "x1000". It is left empty for 0, matching the
            // ECMValue setter skipping the division at 0.
            if (this._ScaleFactor != 0.0)
            {
                scaleFactorLabel.Text = "x" + this._ScaleFactor.ToString();
            }
            else
            {
                scaleFactorLabel.Text = "";
            }
            scaleFactorLabel.TextAlignment = ContentAlignment.TopCenter;
            scaleFactorLabel.TextColor = this._ScaleFactorColor;
            // Only the three needle types reach this method, because SetDundasGaugeType maps no
            // other type to Circular.
            switch (this.GaugeType)
            {
                case Common.GaugeTypes.Angular270:
                    // Full dial: round frame and pivot at the centre. Radius 45 leaves a margin of
                    // 5 inside the 100-wide frame.
                    gauge.BackFrame.FrameShape = BackFrameShape.Circular;
                    gauge.PivotPoint.X = 50f;
                    gauge.PivotPoint.Y = 50f;
                    gauge.Pointers.Add(pointer);
                    if (this._ShowRange)
                    {
                        gauge.Ranges.Add(range);
                    }
                    // These per-type angles are replaced by the stored StartAngle and SweepAngle
                    // when SetAngles runs at the end of this method.
                    scale.StartAngle = 45f;
                    scale.SweepAngle = 270f;
                    scale.Radius = 45f;
                    gauge.Scales.Add(scale);
                    // The labels go into the container, not into the gauge. Each type adds them in
                    // the same order: caption, legend, factor label.
                    base.Labels.Add(caption);
                    // Legend at 32 and factor label at 38 sit in the upper half of the dial, above
                    // the pivot at 50.
                    legend.Location.X = 0f;
                    legend.Location.Y = 32f;
                    base.Labels.Add(legend);
                    scaleFactorLabel.Location.X = 0f;
                    scaleFactorLabel.Location.Y = 38f;
                    base.Labels.Add(scaleFactorLabel);
                    break;

                // Quarter dial with its pivot near the lower-left corner. Radius 80 reaches toward
                // the top and right edges.
                case Common.GaugeTypes.Angular90Left:
                    gauge.BackFrame.FrameShape = BackFrameShape.AutoShape;
                    gauge.PivotPoint.X = 13f;
                    gauge.PivotPoint.Y = 87f;
                    gauge.Pointers.Add(pointer);
                    if (this._ShowRange)
                    {
                        gauge.Ranges.Add(range);
                    }
                    scale.Radius = 80f;
                    scale.StartAngle = 180f;
                    scale.SweepAngle = 90f;
                    gauge.Scales.Add(scale);
                    base.Labels.Add(caption);
                    // Legend and factor label move 10 to the left and stack at heights 60 and 66.
                    legend.Location.X = -10f;
                    legend.Location.Y = 60f;
                    base.Labels.Add(legend);
                    scaleFactorLabel.Location.X = -10f;
                    scaleFactorLabel.Location.Y = 66f;
                    base.Labels.Add(scaleFactorLabel);
                    break;

                // Mirror of the left quarter dial, with the pivot near the lower-right corner and
                // the scale starting at 90 degrees.
                case Common.GaugeTypes.Angular90Right:
                    gauge.BackFrame.FrameShape = BackFrameShape.AutoShape;
                    gauge.PivotPoint.X = 87f;
                    gauge.PivotPoint.Y = 87f;
                    gauge.Pointers.Add(pointer);
                    if (this._ShowRange)
                    {
                        gauge.Ranges.Add(range);
                    }
                    scale.Radius = 80f;
                    scale.StartAngle = 90f;
                    scale.SweepAngle = 90f;
                    gauge.Scales.Add(scale);
                    base.Labels.Add(caption);
                    // Moved 14 to the right, at the same heights as in the left variant.
                    legend.Location.X = 14f;
                    legend.Location.Y = 60f;
                    base.Labels.Add(legend);
                    scaleFactorLabel.Location.X = 14f;
                    scaleFactorLabel.Location.Y = 66f;
                    base.Labels.Add(scaleFactorLabel);
                    break;
            }
            // The gauge must be in CircularGauges before the three calls below, since they reach
            // the scale through CircularGauges[0].Scales[0].
            base.CircularGauges.Add(gauge);
            this.SetScaleValues();
            this.SetAngles();
            this.SetTickValues();
        }

        /// <summary>
        /// Rebuilds the whole Dundas content from the stored fields. It runs after construction and
        /// after every properties-dialog change.
        /// </summary>
        private void BuildGauge()
        {
            // The container frame is transparent, so only the built gauge and labels show. The
            // border width depends on ShowBorder.
            base.BackFrame.BackColor = Color.Transparent;
            base.BackFrame.BackGradientEndColor = Color.Transparent;
            base.BackFrame.BackGradientType = GradientType.None;
            base.BackFrame.FrameColor = Color.Transparent;
            base.BackFrame.FrameGradientEndColor = Color.Transparent;
            base.BackFrame.FrameGradientType = GradientType.None;
            base.BackFrame.FrameShape = BackFrameShape.Rectangular;
            base.BackFrame.FrameStyle = BackFrameStyle.Simple;
            if (this._showBorder)
            {
                base.BackFrame.BorderWidth = 1;
            }
            else
            {
                base.BackFrame.BorderWidth = 0;
            }
            // The Copy and Paste menu items follow events from these shared config objects.
            SelectedDesignerObjectCollection selectedDesignerObjects = this.config.SelectedDesignerObjects;
            selectedDesignerObjects.CopyEnabled += new EventHandler(this.SDOCollection_CopyEnabled);
            selectedDesignerObjects.CopyDisabled += new EventHandler(this.SDOCollection_CopyDisabled);
            DesignerObjectClipboard designerObjectClipboard = this.config.DesignerObjectClipboard;
            designerObjectClipboard.PasteEnabled += new EventHandler(this.doc_PasteEnabled);
            designerObjectClipboard.PasteDisabled += new EventHandler(this.doc_PasteDisabled);
            // The clipboard may already hold items when the gauge is built, before any
            // PasteEnabled event fires.
            if (designerObjectClipboard.Count > 0)
            {
                // An empty clipboard leaves the item unchanged here. Only the PasteDisabled
                // handler, or a right click outside design mode, turns it off.
                this.mnuGaugePopup_Paste.Enabled = true;
            }
            // Every collection is emptied first, so a rebuild after a property change replaces the
            // old gauge instead of stacking a second one on it.
            base.CircularGauges.Clear();
            base.LinearGauges.Clear();
            base.StateIndicators.Clear();
            base.NumericIndicators.Clear();
            base.Labels.Clear();
            // Every collection was cleared above, so a kind that matches no case, such as Unknown,
            // leaves only the transparent container frame.
            switch (this.DundasGaugeType)
            {
                case DundasGaugeTypes.Circular:
                    this.BuildCircularGauge();
                    break;

                case DundasGaugeTypes.Linear:
                    this.BuildLinearGauge();
                    break;

                case DundasGaugeTypes.Numeric:
                    this.BuildNumericGauge();
                    break;

                case DundasGaugeTypes.State:
                    this.BuildStateGauge();
                    break;
            }
            // From here on, SetDundasGaugeType no longer resizes the control.
            this._NewGauge = false;
        }

        /// <summary>
        /// Builds one linear gauge for the bar and LED pointer types, with three fixed-width
        /// coloured bands.
        /// </summary>
        private void BuildLinearGauge()
        {
            // All three ranges are created every time. ShowRange decides whether each one is added
            // to the gauge.
            LinearGauge gauge = new LinearGauge();
            LinearPointer pointer = new LinearPointer();
            LinearRange range1 = new LinearRange();
            LinearRange range2 = new LinearRange();
            LinearRange range3 = new LinearRange();
            LinearScale scale = new LinearScale();
            GaugeLabel caption = new GaugeLabel();
            GaugeLabel legend = new GaugeLabel();
            GaugeLabel scaleFactorLabel = new GaugeLabel();
            // The scale labels cross the scale line instead of sitting beside it.
            scale.LabelStyle.Placement = Placement.Cross;
            gauge.BackFrame.FrameShape = BackFrameShape.Rectangular;
            gauge.BackFrame.FrameStyle = BackFrameStyle.None;
            gauge.Location.X = 0f;
            gauge.Location.Y = 0f;
            // The thermometer back colours are left empty. They concern only the thermometer
            // pointer types chosen in the switch below.
            pointer.ThermometerBackColor = Color.Empty;
            pointer.ThermometerBackGradientEndColor = Color.Empty;
            // The pointer sits outside the scale, on the same side as the bands.
            pointer.Placement = Placement.Outside;
            pointer.FillGradientEndColor = this._PointerFillColor;
            pointer.FillColor = this._PointerFillColor;
            // Same dampening rule as in the circular builder: on above 0, and the factor is also
            // the sweep time.
            if (this._DampeningFactor > 0)
            {
                pointer.DampeningEnabled = true;
            }
            else
            {
                pointer.DampeningEnabled = false;
            }
            pointer.DampeningSweepTime = (double) this._DampeningFactor;
            // All three bands sit directly against the scale on its outside. Each is 25 wide at
            // both ends and has one flat colour with no gradient.
            range1.DistanceFromScale = 0f;
            range1.FillGradientType = RangeGradientType.None;
            range1.Placement = Placement.Outside;
            range1.StartWidth = 25f;
            range1.EndWidth = 25f;
            range1.StartValue = (double) this._Range1StartValue;
            // Each band ends one unit below the next band's start. Example: starts 0, 50 and 80
            // with end 100 give bands 0–49, 50–79 and 80–100.
            range1.EndValue = (double) (this._Range2StartValue - 1);
            range1.FillColor = this._Range1Color;
            if (this._ShowRange)
            {
                gauge.Ranges.Add(range1);
            }
            range2.DistanceFromScale = 0f;
            // The middle band runs from its own start to one below Range3StartValue. Example:
            // starts 50 and 80 give 50 to 79.
            range2.StartValue = (double) this._Range2StartValue;
            range2.EndValue = (double) (this._Range3StartValue - 1);
            range2.EndWidth = 25f;
            range2.FillColor = this._Range2Color;
            range2.FillGradientType = RangeGradientType.None;
            range2.Placement = Placement.Outside;
            range2.StartWidth = 25f;
            if (this._ShowRange)
            {
                gauge.Ranges.Add(range2);
            }
            range3.DistanceFromScale = 0f;
            range3.EndWidth = 25f;
            range3.FillColor = this._Range3Color;
            range3.FillGradientType = RangeGradientType.None;
            range3.Placement = Placement.Outside;
            // The top band is the only one whose end is set directly, from Range3EndValue, which
            // defaults to 100.
            range3.StartValue = (double) this._Range3StartValue;
            range3.EndValue = (double) this.Range3EndValue;
            range3.StartWidth = 25f;
            if (this._ShowRange)
            {
                gauge.Ranges.Add(range3);
            }
            // Scale labels stand 5 off the scale. The fixed tick sizes below are replaced by
            // SetTickValues for the tick kinds that are shown.
            scale.LabelStyle.DistanceFromScale = 5f;
            ((CustomTickMark) scale.MajorTickMark).Length = 30f;
            ((CustomTickMark) scale.MajorTickMark).Width = 5f;
            ((CustomTickMark) scale.MinorTickMark).Length = 20f;
            scale.Name = "Default";
            if (this._FillScale)
            {
                scale.BorderWidth = 1;
                scale.Width = (float) this._ScaleAppearanceWidth;
                scale.ShadowOffset = (float) this._ScaleAppearanceShadow;
                scale.FillColor = this._ScaleFillColor;
                scale.BorderColor = this._ScaleBorderColor;
            }
            gauge.Scales.Add(scale);
            // Width is shared by all three labels. Location, height and alignment depend on the
            // orientation chosen below.
            caption.BackGradientEndColor = Color.Empty;
            caption.Size.Width = 100f;
            caption.Text = this._CaptionText;
            caption.TextColor = this._CaptionColor;
            legend.BackColor = Color.Empty;
            legend.BackGradientEndColor = Color.Empty;
            legend.Size.Width = 100f;
            legend.Text = this._LegendText;
            legend.TextColor = this._LegendColor;
            scaleFactorLabel.BackColor = Color.Empty;
            scaleFactorLabel.BackGradientEndColor = Color.Empty;
            scaleFactorLabel.Size.Width = 100f;
            if (this._ScaleFactor != 0.0)
            {
                scaleFactorLabel.Text = "x" + this._ScaleFactor.ToString();
            }
            else
            {
                scaleFactorLabel.Text = "";
            }
            scaleFactorLabel.TextColor = this._ScaleFactorColor;
            switch (this.GaugeType)
            {
                // Both vertical types share one layout: caption across the top, legend at
                // bottom-left, factor label just above it at the right. The scale keeps a margin
                // of 8 at each end.
                case Common.GaugeTypes.VerticalBar:
                    gauge.Orientation = GaugeOrientation.Vertical;
                    gauge.Size.Height = 25f;
                    gauge.Size.Width = 10f;
                    scale.EndMargin = 8f;
                    scale.StartMargin = 8f;
                    scale.Position = 30f;
                    // The bar and thermometer cases differ only in this pointer type. Everything
                    // else in each pair is identical.
                    pointer.Type = LinearPointerType.Bar;
                    gauge.Pointers.Add(pointer);
                    caption.Location.X = 0f;
                    caption.Location.Y = 0f;
                    caption.Size.Height = 7f;
                    caption.TextAlignment = ContentAlignment.TopCenter;
                    base.Labels.Add(caption);
                    legend.Location.X = 1f;
                    legend.Location.Y = 94f;
                    legend.Size.Height = 6f;
                    legend.TextAlignment = ContentAlignment.BottomLeft;
                    base.Labels.Add(legend);
                    scaleFactorLabel.Location.X = 0f;
                    scaleFactorLabel.Location.Y = 88f;
                    scaleFactorLabel.Size.Height = 4f;
                    scaleFactorLabel.TextAlignment = ContentAlignment.BottomRight;
                    base.Labels.Add(scaleFactorLabel);
                    break;

                // Both horizontal types share one layout: caption at top-left, legend at
                // top-right, factor label right-aligned at 22. The scale margins are 4.
                case Common.GaugeTypes.HorizontalBar:
                    gauge.Orientation = GaugeOrientation.Horizontal;
                    gauge.Size.Height = 10f;
                    gauge.Size.Width = 25f;
                    scale.EndMargin = 4f;
                    scale.StartMargin = 4f;
                    scale.Position = 60f;
                    pointer.Type = LinearPointerType.Bar;
                    gauge.Pointers.Add(pointer);
                    caption.Location.X = 2f;
                    caption.Location.Y = 2f;
                    caption.Size.Height = 30f;
                    caption.TextAlignment = ContentAlignment.TopLeft;
                    base.Labels.Add(caption);
                    legend.Location.X = 0f;
                    legend.Location.Y = 5f;
                    legend.Size.Height = 25f;
                    legend.TextAlignment = ContentAlignment.TopRight;
                    base.Labels.Add(legend);
                    scaleFactorLabel.Location.X = 0f;
                    scaleFactorLabel.Location.Y = 22f;
                    scaleFactorLabel.Size.Height = 20f;
                    scaleFactorLabel.TextAlignment = ContentAlignment.MiddleRight;
                    base.Labels.Add(scaleFactorLabel);
                    break;

                // Same layout as VerticalBar, with a thermometer pointer.
                case Common.GaugeTypes.VerticalThermometer:
                    gauge.Orientation = GaugeOrientation.Vertical;
                    gauge.Size.Height = 25f;
                    gauge.Size.Width = 10f;
                    scale.EndMargin = 8f;
                    scale.StartMargin = 8f;
                    scale.Position = 30f;
                    pointer.Type = LinearPointerType.Thermometer;
                    gauge.Pointers.Add(pointer);
                    caption.Location.X = 0f;
                    caption.Location.Y = 0f;
                    caption.Size.Height = 7f;
                    caption.TextAlignment = ContentAlignment.TopCenter;
                    base.Labels.Add(caption);
                    legend.Location.X = 1f;
                    legend.Location.Y = 94f;
                    legend.Size.Height = 6f;
                    legend.TextAlignment = ContentAlignment.BottomLeft;
                    base.Labels.Add(legend);
                    scaleFactorLabel.Location.X = 0f;
                    scaleFactorLabel.Location.Y = 88f;
                    scaleFactorLabel.Size.Height = 4f;
                    scaleFactorLabel.TextAlignment = ContentAlignment.BottomRight;
                    base.Labels.Add(scaleFactorLabel);
                    break;

                // Same layout as HorizontalBar, with a thermometer pointer.
                case Common.GaugeTypes.HorizontalThermometer:
                    gauge.Orientation = GaugeOrientation.Horizontal;
                    gauge.Size.Height = 10f;
                    gauge.Size.Width = 25f;
                    scale.EndMargin = 4f;
                    scale.StartMargin = 4f;
                    scale.Position = 60f;
                    pointer.Type = LinearPointerType.Thermometer;
                    gauge.Pointers.Add(pointer);
                    caption.Location.X = 2f;
                    caption.Location.Y = 2f;
                    caption.Size.Height = 30f;
                    caption.TextAlignment = ContentAlignment.TopLeft;
                    base.Labels.Add(caption);
                    legend.Location.X = 0f;
                    legend.Location.Y = 5f;
                    legend.Size.Height = 25f;
                    legend.TextAlignment = ContentAlignment.TopRight;
                    base.Labels.Add(legend);
                    scaleFactorLabel.Location.X = 0f;
                    scaleFactorLabel.Location.Y = 22f;
                    scaleFactorLabel.Size.Height = 20f;
                    scaleFactorLabel.TextAlignment = ContentAlignment.MiddleRight;
                    base.Labels.Add(scaleFactorLabel);
                    break;
            }
            // Added before SetScaleValues and SetTickValues, which look the scale up through
            // LinearGauges[0].Scales[0].
            base.LinearGauges.Add(gauge);
            this.SetScaleValues();
            // There is no SetAngles call here, since linear scales have no angles.
            this.SetTickValues();
        }

        /// <summary>
        /// Builds the numeric display from labels only: caption, number, units and scale factor
        /// side by side, sized in percent of the total column width.
        /// </summary>
        private void BuildNumericGauge()
        {
            // The format string is built once per build and read by the ECMValue setter on every
            // update, so DisplayValueAs and NumericNumOfDecimals must be set before BuildGauge
            // runs. Example: Standard with 2 decimals gives "{0:F2}", and 3.14159 shows as "3.14".
            // ASCII uses "_" here only as the initial text.
            this._numericFormatString = (this.DisplayValueAs == Common.DisplayValueAsEnum.Hex) ? "0x{0:X}" : ((this.DisplayValueAs == Common.DisplayValueAsEnum.Character) ? "_" : ((this.DisplayValueAs == Common.DisplayValueAsEnum.Decimal) ? ("{0:F" + this._numericNumOfDecimals + "}") : "P{0:X4}"));
            // The widths are pixel columns. The caption column counts only when the caption is
            // shown, and the units column counts when units or the scale factor is shown. Example:
            // caption 50, number 80, units 20, all shown: the total is 150, giving 33.3 %, 53.3 %
            // and 13.3 %. If every counted width is 0, the float divisions give NaN rather than
            // throwing.
            int totalWidth = (this.NumericShowCaption ? this.NumericCaptionWidth : 0) + this.NumericNumberWidth + ((this.NumericShowUnits || this.NumericShowScale) ? this.NumericUnitsWidth : 0);
            // The caption percentage is computed even when the caption is hidden. It is used only
            // when a caption label exists, both for its width and for the number's start.
            float captionPercent = ((float) this.NumericCaptionWidth / (float) totalWidth) * 100f;
            float numberPercent = ((float) this.NumericNumberWidth / (float) totalWidth) * 100f;
            // If NumericShowScale is set but ScaleFactor is 0, the units width still counts,
            // although no factor label is created. The column then stays blank unless units are
            // shown.
            float unitsPercent = ((float) this.NumericUnitsWidth / (float) totalWidth) * 100f;
            // Hidden parts stay null, and the add step below skips them.
            GaugeLabel caption = null;
            if (this.NumericShowCaption)
            {
                caption = new GaugeLabel();
                // Each label gets its own Arial font at NumericFontSize points. The caption uses
                // NumericTextColor, the same colour as the units.
                caption.Font = new Font("Arial", (float) this.NumericFontSize);
                caption.FontUnit = FontUnit.Default;
                caption.ResizeMode = ResizeMode.AutoFit;
                caption.Text = this.CaptionText;
                caption.TextAlignment = ContentAlignment.TopLeft;
                caption.TextColor = this.NumericTextColor;
                caption.Location.X = 0f;
                // Y 2 and height 96 leave a 2 percent strip above and below the text.
                caption.Location.Y = 2f;
                caption.Size.Height = 96f;
                caption.Size.Width = captionPercent;
            }
            GaugeLabel number = new GaugeLabel();
            number.Font = new Font("Arial", (float) this.NumericFontSize);
            number.FontUnit = FontUnit.Default;
            number.ResizeMode = ResizeMode.AutoFit;
            // Initial text formatted from 0, shown until the first ECMValue.
            number.Text = string.Format(this._numericFormatString, 0);
            // Right-aligned, so the digits end against the units column whatever their count.
            number.TextAlignment = ContentAlignment.TopRight;
            number.TextColor = this.NumericNumberColor;
            // The number column starts right after the caption column, or at the left edge when
            // there is no caption.
            number.Location.X = (caption != null) ? captionPercent : 0f;
            number.Location.Y = 2f;
            number.Size.Height = 96f;
            number.Size.Width = numberPercent;
            GaugeLabel legend = null;
            if (this.NumericShowUnits)
            {
                legend = new GaugeLabel();
                // Units and the scale factor share the right-hand column at half the font size:
                // units in the top half, the factor in the bottom half.
                legend.Font = new Font("Arial", this.NumericFontSize / 2f);
                legend.FontUnit = FontUnit.Default;
                legend.ResizeMode = ResizeMode.AutoFit;
                legend.Text = this.LegendText;
                legend.TextAlignment = ContentAlignment.TopRight;
                legend.TextColor = this.NumericTextColor;
                // The units column is anchored to the right edge. Example: unitsPercent 13.3
                // places it at 86.7.
                legend.Location.X = 100f - unitsPercent;
                legend.Location.Y = 2f;
                legend.Size.Height = 48f;
                legend.Size.Width = unitsPercent;
            }
            GaugeLabel scaleFactorLabel = null;
            // The scale factor label appears only when it is enabled and the factor is nonzero.
            if (this.NumericShowScale && (this.ScaleFactor != 0.0))
            {
                scaleFactorLabel = new GaugeLabel();
                scaleFactorLabel.Font = new Font("Arial", this.NumericFontSize / 2f);
                scaleFactorLabel.FontUnit = FontUnit.Default;
                scaleFactorLabel.ResizeMode = ResizeMode.AutoFit;
                scaleFactorLabel.Text = "x" + this.ScaleFactor.ToString();
                scaleFactorLabel.TextAlignment = ContentAlignment.TopRight;
                // This label is fixed silver. ScaleFactorColor is used only by the circular and
                // linear builders.
                scaleFactorLabel.TextColor = Color.Silver;
                scaleFactorLabel.Location.X = 100f - unitsPercent;
                scaleFactorLabel.Location.Y = 50f;
                scaleFactorLabel.Size.Height = 48f;
                scaleFactorLabel.Size.Width = unitsPercent;
            }
            // The number label must be added first. The ECMValue setter writes to Labels[0].
            base.Labels.Add(number);
            // The remaining labels follow in any order. In this class only index 0 is read by
            // position.
            if (caption != null)
            {
                base.Labels.Add(caption);
            }
            if (legend != null)
            {
                base.Labels.Add(legend);
            }
            if (scaleFactorLabel != null)
            {
                base.Labels.Add(scaleFactorLabel);
            }
            // The control is resized to fit the columns, plus 10 px of padding each way. Example:
            // font 20 and total width 150 give a 160 x 30 control. Any size saved or dragged
            // before a rebuild is replaced here.
            base.Height = this.NumericFontSize + 10;
            base.Width = totalWidth + 10;
        }

        /// <summary>
        /// Builds an LED: a caption on the left 70 % and a circular LED on the right 30 %.
        /// </summary>
        private void BuildStateGauge()
        {
            // The LED needs one indicator, one state and one caption label. It has no scale or
            // pointer, so the scale and tick helpers do nothing for it.
            StateIndicator indicator = new StateIndicator();
            State item = new State();
            GaugeLabel label = new GaugeLabel();
            // The indicator fills the right 30 percent from 10 down, with a transparent fill and a
            // 1-wide border. The state's colour shows when it matches.
            indicator.BorderWidth = 1;
            indicator.FillColor = Color.Transparent;
            indicator.FillGradientEndColor = Color.Transparent;
            indicator.Location.X = 70f;
            indicator.Location.Y = 10f;
            indicator.Parent = "";
            indicator.Size.Height = 90f;
            indicator.Size.Width = 30f;
            // This is replaced by the ECMValue call at the end, which writes 0 after scaling,
            // which is ScaleOffset. With offset 0 the LED starts matching no state. With offset 1
            // it starts in On.
            indicator.Value = 1.0;
            indicator.IndicatorStyle = StateIndicatorStyle.CircularLed;
            item.FillGradientType = GradientType.None;
            // The On colour comes from PointerFillColor, so the LED shares the pointer colour
            // setting of the other types.
            item.FillColor = this._PointerFillColor;
            item.Name = "On";
            // The only state is "On", and it matches exactly 1.0 after scaling. Any other value
            // matches no state.
            item.StartValue = 1.0;
            item.EndValue = 1.0;
            indicator.States.Add(item);
            label.BackGradientEndColor = Color.Empty;
            label.Name = "Caption";
            // The caption fills the left 70 percent, right-aligned so it ends next to the LED.
            label.Size.Width = 70f;
            label.Text = this._CaptionText;
            label.Location.X = 0f;
            label.Location.Y = 0f;
            label.Size.Height = 100f;
            label.TextAlignment = ContentAlignment.MiddleRight;
            label.TextColor = this._CaptionColor;
            base.Labels.Add(label);
            base.StateIndicators.Add(indicator);
            // This goes through the ECMValue setter, so it must follow adding the indicator. The
            // setter indexes StateIndicators[0], and it also applies ScaleFactor and ScaleOffset
            // to the 0.
            this.ECMValue = 0.0;
        }

        /// <summary>
        /// Maps a mouse point to a resize zone or to the interior, using 3 px edge bands.
        /// </summary>
        private Common.CursorLocations GetCursorLocation(MouseEventArgs e)
        {
            // Corner sizes are truncated to whole pixels. Example: width 55 gives 5.5, which is
            // stored as 5.
            int cornerWidth = (int) (((double) base.Width) * 0.1);
            int cornerHeight = (int) (((double) base.Height) * 0.1);
            int border = 3;
            // The corners are checked before the edges. A corner zone runs 10 % of the control's
            // size along an edge and is 3 px deep. Example: on a 100 x 100 control, a point within
            // 10 px of a corner and within 3 px of either side is a corner. The bottom-right check
            // runs first, so it wins where zones overlap.
            if (((e.X >= (base.Width - cornerWidth)) && (e.Y >= (base.Height - border))) || ((e.Y >= (base.Height - cornerHeight)) && (e.X >= (base.Width - border))))
            {
                return Common.CursorLocations.BottomRightEdge;
            }
            if (((e.X <= cornerWidth) && (e.Y <= border)) || ((e.Y <= cornerHeight) && (e.X <= border)))
            {
                return Common.CursorLocations.TopLeftEdge;
            }
            if (((e.X >= (base.Width - cornerWidth)) && (e.Y <= border)) || ((e.Y <= cornerHeight) && (e.X >= (base.Width - border))))
            {
                return Common.CursorLocations.TopRightEdge;
            }
            if (((e.X <= cornerWidth) && (e.Y >= (base.Height - border))) || ((e.Y >= (base.Height - cornerHeight)) && (e.X <= border)))
            {
                return Common.CursorLocations.BottomLeftEdge;
            }
            // The plain edges are tested left, right, top, then bottom. On a control under 40 px
            // in a side, a point can miss every corner zone yet lie in two edge bands, and then
            // the earlier test wins.
            if (e.X <= border)
            {
                return Common.CursorLocations.LeftEdge;
            }
            if (e.X >= (base.Width - border))
            {
                return Common.CursorLocations.RightEdge;
            }
            if (e.Y <= border)
            {
                return Common.CursorLocations.TopEdge;
            }
            if (e.Y >= (base.Height - border))
            {
                return Common.CursorLocations.BottomEdge;
            }
            // Reached for any point more than 3 px from every edge and outside the corner zones.
            return Common.CursorLocations.Inside;
        }

        private void SetAngles()
        {
            // Any exception inside is swallowed, and the scale keeps the angles it had.
            try
            {
                // Decimal to double here, then to float when the value is written to the Dundas
                // scale.
                double startAngle = Convert.ToDouble(this.StartAngle);
                double sweepAngle = Convert.ToDouble(this.SweepAngle);
                CircularScale scale = null;
                // Only circular scales have angles. For a linear gauge the method returns without
                // changes.
                if ((this.DundasGaugeType == DundasGaugeTypes.Circular) && (base.CircularGauges.Count >= 1))
                {
                    scale = base.CircularGauges[0].Scales[0];
                }
                else if ((this.DundasGaugeType == DundasGaugeTypes.Linear) && (base.LinearGauges.Count >= 1))
                {
                    return;
                }
                // The scale is also null when nothing is built yet, as during construction and
                // Deserialize, so the angle setters called then change nothing.
                if (scale != null)
                {
                    scale.SweepAngle = (float) sweepAngle;
                    scale.StartAngle = (float) startAngle;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Records the zone for resizing and shows the matching cursor.
        /// </summary>
        private void SetModificationCursor(MouseEventArgs e)
        {
            // The zone is recorded even while moving, so ResizeGauge and the next cursor update
            // always see the latest position.
            this.MouseResizeLocation = this.GetCursorLocation(e);
            // While the control is being moved, the cursor is left alone. MouseDown reads this
            // cursor to decide its action: Hand starts a move, and any cursor other than Default
            // starts a resize.
            if (!this.Moving)
            {
                switch (this.MouseResizeLocation)
                {
                    // The interior shows Hand, which the mouse-down handler takes as the start of
                    // a move.
                    case Common.CursorLocations.Inside:
                        this.Cursor = Cursors.Hand;
                        return;

                    // The bottom-right and top-left corners share the NWSE arrow. The other two
                    // corners share NESW.
                    case Common.CursorLocations.BottomRightEdge:
                        this.Cursor = Cursors.SizeNWSE;
                        return;

                    case Common.CursorLocations.TopLeftEdge:
                        this.Cursor = Cursors.SizeNWSE;
                        return;

                    case Common.CursorLocations.TopRightEdge:
                        this.Cursor = Cursors.SizeNESW;
                        return;

                    case Common.CursorLocations.BottomLeftEdge:
                        this.Cursor = Cursors.SizeNESW;
                        return;

                    // The side edges get horizontal arrows, and the top and bottom edges vertical
                    // ones.
                    case Common.CursorLocations.LeftEdge:
                        this.Cursor = Cursors.SizeWE;
                        return;

                    case Common.CursorLocations.RightEdge:
                        this.Cursor = Cursors.SizeWE;
                        return;

                    case Common.CursorLocations.TopEdge:
                        this.Cursor = Cursors.SizeNS;
                        return;

                    case Common.CursorLocations.BottomEdge:
                        this.Cursor = Cursors.SizeNS;
                        return;
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies ScaleStart and ScaleEnd to the built circular or linear scale. Failures are
        /// swallowed, leaving the scale as it was.
        /// </summary>
        private void SetScaleValues()
        {
            try
            {
                double minimum = Convert.ToDouble(this.ScaleStart);
                double maximum = Convert.ToDouble(this.ScaleEnd);
                // Numeric and state kinds leave scale null, so the method does nothing for them.
                ScaleBase scale = null;
                if ((this.DundasGaugeType == DundasGaugeTypes.Circular) && (base.CircularGauges.Count >= 1))
                {
                    scale = base.CircularGauges[0].Scales[0];
                }
                else if ((this.DundasGaugeType == DundasGaugeTypes.Linear) && (base.LinearGauges.Count >= 1))
                {
                    scale = base.LinearGauges[0].Scales[0];
                }
                if (scale != null)
                {
                    // The new Minimum can be at or above the old Maximum, so Maximum is first
                    // pushed just past it; Minimum stays below Maximum at every step. Example: old
                    // range 0..100, new range 200..300: Maximum becomes max(0, 200) + 1 = 201,
                    // then Minimum 200, then Maximum 300.
                    if (minimum >= scale.Maximum)
                    {
                        scale.Maximum = Math.Max(scale.Minimum, minimum) + 1.0;
                    }
                    scale.Minimum = minimum;
                    scale.Maximum = maximum;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies tick visibility, interval and size to the built scale. Failures are swallowed.
        /// </summary>
        private void SetTickValues()
        {
            try
            {
                // Numeric, State and Unknown kinds match no case and change nothing.
                switch (this.DundasGaugeType)
                {
                    case DundasGaugeTypes.Circular:
                        // Before a build the count is 0, so setter calls made during construction
                        // or loading do nothing.
                        if (base.CircularGauges.Count > 0)
                        {
                            if (this.ShowMajorTicks)
                            {
                                // Turning major ticks off hides the whole scale object, not only
                                // its major marks.
                                base.CircularGauges[0].Scales[0].Visible = true;
                                if (this.MajorTickType == Common.MajorTickTypes.Automatic)
                                {
                                    // NaN is written as the interval in Auto mode, in place of a
                                    // number.
                                    base.CircularGauges[0].Scales[0].Interval = double.NaN;
                                }
                                else
                                {
                                    // Outside Automatic mode, CustomTickValue is the major
                                    // interval, converted from int.
                                    base.CircularGauges[0].Scales[0].Interval = this.CustomTickValue;
                                }
                                ((CustomTickMark) base.CircularGauges[0].Scales[0].MajorTickMark).Width = (float) this.MajorTickWidth;
                                ((CustomTickMark) base.CircularGauges[0].Scales[0].MajorTickMark).Length = (float) this.MajorTickLength;
                            }
                            else
                            {
                                base.CircularGauges[0].Scales[0].Visible = false;
                            }
                            // Hiding minor ticks hides only the minor mark. Hiding major ticks
                            // hides the whole scale.
                            if (this.ShowMinorTicks)
                            {
                                if (this.MinorTickType == Common.MajorTickTypes.Automatic)
                                {
                                    base.CircularGauges[0].Scales[0].MinorTickMark.Interval = double.NaN;
                                }
                                else
                                {
                                    base.CircularGauges[0].Scales[0].MinorTickMark.Interval = this.MinorTickInterval;
                                }
                                ((CustomTickMark) base.CircularGauges[0].Scales[0].MinorTickMark).Width = (float) this.MinorTickWidth;
                                ((CustomTickMark) base.CircularGauges[0].Scales[0].MinorTickMark).Length = (float) this.MinorTickLength;
                            }
                            else
                            {
                                ((CustomTickMark) base.CircularGauges[0].Scales[0].MinorTickMark).Visible = false;
                            }
                        }
                        return;

                    case DundasGaugeTypes.Linear:
                        if (base.LinearGauges.Count > 0)
                        {
                            if (this.ShowMajorTicks)
                            {
                                base.LinearGauges[0].Scales[0].Visible = true;
                                if (this.MajorTickType == Common.MajorTickTypes.Automatic)
                                {
                                    // Linear gauges in Auto mode get an interval computed from the
                                    // scale ends, with 5 passed to the helper.
                                    base.LinearGauges[0].Scales[0].Interval = GaugeHelper.GetTickMarkValue(this.ScaleStart, this.ScaleEnd, 5);
                                }
                                else
                                {
                                    base.LinearGauges[0].Scales[0].Interval = this.CustomTickValue;
                                }
                                ((CustomTickMark) base.LinearGauges[0].Scales[0].MajorTickMark).Width = (float) this.MajorTickWidth;
                                ((CustomTickMark) base.LinearGauges[0].Scales[0].MajorTickMark).Length = (float) this.MajorTickLength;
                            }
                            else
                            {
                                base.LinearGauges[0].Scales[0].Visible = false;
                            }
                            if (this.ShowMinorTicks)
                            {
                                // For linear scales the minor mark is made visible explicitly
                                // before the interval and size are applied.
                                base.LinearGauges[0].Scales[0].MinorTickMark.Visible = true;
                                if (this.MinorTickType == Common.MajorTickTypes.Automatic)
                                {
                                    base.LinearGauges[0].Scales[0].MinorTickMark.Interval = double.NaN;
                                }
                                else
                                {
                                    base.LinearGauges[0].Scales[0].MinorTickMark.Interval = this.MinorTickInterval;
                                }
                                ((CustomTickMark) base.LinearGauges[0].Scales[0].MinorTickMark).Width = (float) this.MinorTickWidth;
                                ((CustomTickMark) base.LinearGauges[0].Scales[0].MinorTickMark).Length = (float) this.MinorTickLength;
                            }
                            else
                            {
                                ((CustomTickMark) base.LinearGauges[0].Scales[0].MinorTickMark).Visible = false;
                            }
                        }
                        return;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps the gauge type to the Dundas gauge kind that BuildGauge uses. Default sizes: needle
        /// 100 x 100, LED 50 x 50, vertical 50 x 150, horizontal 150 x 50, numeric 150 x 30.
        /// </summary>
        private void SetDundasGaugeType()
        {
            switch (this.GaugeType)
            {
                case Common.GaugeTypes.Angular270:
                case Common.GaugeTypes.Angular90Left:
                case Common.GaugeTypes.Angular90Right:
                    this.DundasGaugeType = DundasGaugeTypes.Circular;
                    // Default sizes apply only before the first build. After that, changing the
                    // type in the properties dialog keeps the current size.
                    if (this._NewGauge)
                    {
                        base.Size = new Size(100, 100);
                        return;
                    }
                    return;

                // Digital is drawn as an LED state indicator, with a 50 x 50 default.
                case Common.GaugeTypes.Digital:
                    this.DundasGaugeType = DundasGaugeTypes.State;
                    if (this._NewGauge)
                    {
                        base.Size = new Size(50, 50);
                        return;
                    }
                    return;

                case Common.GaugeTypes.VerticalBar:
                case Common.GaugeTypes.VerticalThermometer:
                    this.DundasGaugeType = DundasGaugeTypes.Linear;
                    if (this._NewGauge)
                    {
                        base.Size = new Size(50, 150);
                        return;
                    }
                    return;

                case Common.GaugeTypes.HorizontalBar:
                case Common.GaugeTypes.HorizontalThermometer:
                    this.DundasGaugeType = DundasGaugeTypes.Linear;
                    if (this._NewGauge)
                    {
                        base.Size = new Size(150, 50);
                        return;
                    }
                    return;

                case Common.GaugeTypes.Numeric:
                    this.DundasGaugeType = DundasGaugeTypes.Numeric;
                    if (this._NewGauge)
                    {
                        // BuildNumericGauge resizes a numeric control on every build, so this
                        // default lasts only until that build.
                        base.Size = new Size(150, 30);
                    }
                    return;
            }
            // Any other type builds nothing in BuildGauge.
            this.DundasGaugeType = DundasGaugeTypes.Unknown;
            if (this._NewGauge)
            {
                base.Size = new Size(100, 100);
            }
        }

        /// <summary>
        /// Writes every setting as an attribute of one Gauge element. Booleans are written as
        /// "True" or "False", which Convert.ToBoolean reads back.
        /// </summary>
        public XmlDocument Serialize(int xOffset, int yOffset)
        {
            // Each call returns a new document whose root is this single Gauge element. Placing it
            // in a larger file is left to the caller.
            XmlDocument document = new XmlDocument();
            XmlElement element = document.CreateElement("Gauge");
            // Enums are saved as their integer values and cast back in Deserialize, so reordering
            // an enum changes what old files load as.
            element.SetAttribute("GaugeType", ((int) this._GaugeType).ToString());
            element.SetAttribute("ECMParameterID", this._ECMParameterID.ToString());
            element.SetAttribute("ECMValue", this._ECMValue.ToString());
            // Numbers are written with ToString in the current culture, and Deserialize parses
            // them with Convert, also in the current culture. A file therefore reads back as
            // written only under the same culture settings.
            element.SetAttribute("ScaleStart", this._ScaleStart.ToString());
            element.SetAttribute("ScaleEnd", this._ScaleEnd.ToString());
            element.SetAttribute("StartAngle", this._StartAngle.ToString());
            element.SetAttribute("SweepAngle", this._SweepAngle.ToString());
            element.SetAttribute("ShowMajorTicks", this._ShowMajorTicks.ToString());
            element.SetAttribute("ShowMinorTicks", this._ShowMinorTicks.ToString());
            element.SetAttribute("MajorTickType", ((int) this._MajorTickType).ToString());
            element.SetAttribute("CustomTickValue", this._CustomTickValue.ToString());
            element.SetAttribute("MajorTickWidth", this._MajorTickWidth.ToString());
            element.SetAttribute("MajorTickLength", this._MajorTickLength.ToString());
            element.SetAttribute("MinorTickType", ((int) this._MinorTickType).ToString());
            element.SetAttribute("MinorTickInterval", this._MinorTickInterval.ToString());
            element.SetAttribute("MinorTickWidth", this._MinorTickWidth.ToString());
            element.SetAttribute("MinorTickLength", this._MinorTickLength.ToString());
            // Deserialize does not read this back. It is derived again from GaugeType.
            element.SetAttribute("DundasGaugeType", ((int) this._DundasGaugeType).ToString());
            element.SetAttribute("ScaleAppearanceWidth", this._ScaleAppearanceWidth.ToString());
            element.SetAttribute("ScaleAppearanceShadow", this._ScaleAppearanceShadow.ToString());
            // Colours are saved as signed ARGB integers, and Color.FromArgb in Deserialize
            // restores them, alpha included.
            element.SetAttribute("ScaleFillColor", this._ScaleFillColor.ToArgb().ToString());
            element.SetAttribute("ScaleBorderColor", this._ScaleBorderColor.ToArgb().ToString());
            element.SetAttribute("PointerFillColor", this._PointerFillColor.ToArgb().ToString());
            element.SetAttribute("RangeStartValue", this._RangeStartValue.ToString());
            element.SetAttribute("RangeEndValue", this._RangeEndValue.ToString());
            element.SetAttribute("RangeFillColor", this._RangeFillColor.ToArgb().ToString());
            element.SetAttribute("RangeFillEndColor", this._RangeFillEndColor.ToArgb().ToString());
            element.SetAttribute("Range1StartValue", this._Range1StartValue.ToString());
            element.SetAttribute("Range2StartValue", this._Range2StartValue.ToString());
            element.SetAttribute("Range3StartValue", this._Range3StartValue.ToString());
            element.SetAttribute("Range3EndValue", this._Range3EndValue.ToString());
            element.SetAttribute("Range1Color", this._Range1Color.ToArgb().ToString());
            element.SetAttribute("Range2Color", this._Range2Color.ToArgb().ToString());
            element.SetAttribute("Range3Color", this._Range3Color.ToArgb().ToString());
            // Text is saved as given. The XML writer escapes markup characters in attribute values
            // when the document is saved.
            element.SetAttribute("CaptionText", this._CaptionText.ToString());
            element.SetAttribute("LegendText", this._LegendText.ToString());
            element.SetAttribute("ScaleFactor", this._ScaleFactor.ToString());
            element.SetAttribute("ScaleOffset", this._ScaleOffset.ToString());
            element.SetAttribute("CaptionColor", this._CaptionColor.ToArgb().ToString());
            element.SetAttribute("LegendColor", this._LegendColor.ToArgb().ToString());
            element.SetAttribute("ScaleFactorColor", this._ScaleFactorColor.ToArgb().ToString());
            element.SetAttribute("FillScale", this._FillScale.ToString());
            element.SetAttribute("ShowRange", this._ShowRange.ToString());
            element.SetAttribute("DampeningFactor", this._DampeningFactor.ToString());
            // This writes the _FontSize field under the NumericFontSize name, which is set again
            // further down.
            element.SetAttribute("NumericFontSize", this._FontSize.ToString());
            element.SetAttribute("ShowBorder", this._showBorder.ToString());
            element.SetAttribute("NumericShowCaption", this.NumericShowCaption.ToString());
            element.SetAttribute("NumericShowUnits", this.NumericShowUnits.ToString());
            element.SetAttribute("NumericShowScale", this.NumericShowScale.ToString());
            element.SetAttribute("NumericCaptionWidth", this.NumericCaptionWidth.ToString());
            element.SetAttribute("NumericNumberWidth", this.NumericNumberWidth.ToString());
            element.SetAttribute("NumericUnitsWidth", this.NumericUnitsWidth.ToString());
            element.SetAttribute("NumericTextColor", this.NumericTextColor.ToArgb().ToString());
            element.SetAttribute("NumericNumberColor", this.NumericNumberColor.ToArgb().ToString());
            element.SetAttribute("NumericNumOfDigits", this.NumericNumOfDigits.ToString());
            element.SetAttribute("NumericNumOfDecimals", this.NumericNumOfDecimals.ToString());
            // SetAttribute replaces an existing attribute with the same name, so the
            // NumericFontSize value saved is this property, not _FontSize.
            element.SetAttribute("NumericFontSize", this.NumericFontSize.ToString());
            // The offsets shift the saved position. Example: location (10, 20) with offsets (5, 0)
            // saves as (15, 20).
            element.SetAttribute("LocationX", (base.Location.X + xOffset).ToString());
            element.SetAttribute("LocationY", (base.Location.Y + yOffset).ToString());
            // The current pixel size is saved here and restored by Deserialize. For numeric
            // gauges, the rebuild after loading sizes the control again.
            element.SetAttribute("Height", base.Height.ToString());
            element.SetAttribute("Width", base.Width.ToString());
            // Written last. Deserialize treats it as optional.
            element.SetAttribute("DisplayValueAs", ((int) this.DisplayValueAs).ToString());
            document.AppendChild(element);
            return document;
        }

        /// <summary>
        /// Reads settings written by Serialize. Attributes read through Attributes[name].Value are
        /// required, and a missing one throws NullReferenceException. Text that does not convert
        /// throws from Convert. Setters that touch scales do nothing here, because no Dundas gauge
        /// has been built yet.
        /// </summary>
        private void Deserialize(XmlNode n_Node)
        {
            // GaugeType must come first, because its setter picks the gauge kind that BuildGauge
            // switches on. The default size it applies while _NewGauge is still true is
            // overwritten by the saved Height and Width further down.
            this.GaugeType = (Common.GaugeTypes) Convert.ToInt32(n_Node.Attributes["GaugeType"].Value);
            this.ScaleStart = Convert.ToDecimal(n_Node.Attributes["ScaleStart"].Value);
            this.ScaleEnd = Convert.ToDecimal(n_Node.Attributes["ScaleEnd"].Value);
            // Angles and tick sizes are optional. When absent, the field initialisers stand: start
            // 30, sweep 300, major tick 14 x 6, minor tick 2 x 3.
            XmlAttribute attribute = n_Node.Attributes["StartAngle"];
            if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value))
            {
                this.StartAngle = Convert.ToDecimal(attribute.Value);
            }
            attribute = n_Node.Attributes["SweepAngle"];
            if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value))
            {
                this.SweepAngle = Convert.ToDecimal(attribute.Value);
            }
            this.ShowMajorTicks = Convert.ToBoolean(n_Node.Attributes["ShowMajorTicks"].Value);
            this.ShowMinorTicks = Convert.ToBoolean(n_Node.Attributes["ShowMinorTicks"].Value);
            // The integer is cast without a range check, so an unknown number becomes an enum
            // value that no switch case matches.
            this.MajorTickType = (Common.MajorTickTypes) Convert.ToInt32(n_Node.Attributes["MajorTickType"].Value);
            this.CustomTickValue = Convert.ToInt32(n_Node.Attributes["CustomTickValue"].Value);
            attribute = n_Node.Attributes["MajorTickLength"];
            if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value))
            {
                this.MajorTickLength = Convert.ToInt32(attribute.Value);
            }
            attribute = n_Node.Attributes["MajorTickWidth"];
            if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value))
            {
                this.MajorTickWidth = Convert.ToInt32(attribute.Value);
            }
            this.MinorTickType = (Common.MajorTickTypes) Convert.ToInt32(n_Node.Attributes["MinorTickType"].Value);
            this.MinorTickInterval = Convert.ToInt32(n_Node.Attributes["MinorTickInterval"].Value);
            attribute = n_Node.Attributes["MinorTickLength"];
            if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value))
            {
                this.MinorTickLength = Convert.ToInt32(attribute.Value);
            }
            attribute = n_Node.Attributes["MinorTickWidth"];
            if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value))
            {
                this.MinorTickWidth = Convert.ToInt32(attribute.Value);
            }
            this.ScaleAppearanceWidth = Convert.ToInt32(n_Node.Attributes["ScaleAppearanceWidth"].Value);
            this.ScaleAppearanceShadow = Convert.ToInt32(n_Node.Attributes["ScaleAppearanceShadow"].Value);
            // Colours come back from the signed ARGB integers that Serialize wrote.
            this.ScaleFillColor = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["ScaleFillColor"].Value));
            this.ScaleBorderColor = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["ScaleBorderColor"].Value));
            this.PointerFillColor = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["PointerFillColor"].Value));
            this.RangeStartValue = Convert.ToInt32(n_Node.Attributes["RangeStartValue"].Value);
            this.RangeEndValue = Convert.ToInt32(n_Node.Attributes["RangeEndValue"].Value);
            this.RangeFillColor = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["RangeFillColor"].Value));
            this.RangeFillEndColor = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["RangeFillEndColor"].Value));
            this.Range1StartValue = Convert.ToInt32(n_Node.Attributes["Range1StartValue"].Value);
            this.Range2StartValue = Convert.ToInt32(n_Node.Attributes["Range2StartValue"].Value);
            this.Range3StartValue = Convert.ToInt32(n_Node.Attributes["Range3StartValue"].Value);
            this.Range3EndValue = Convert.ToInt32(n_Node.Attributes["Range3EndValue"].Value);
            this.Range1Color = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["Range1Color"].Value));
            this.Range2Color = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["Range2Color"].Value));
            this.Range3Color = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["Range3Color"].Value));
            // Captions and legends are taken as stored, with no conversion.
            this.CaptionText = n_Node.Attributes["CaptionText"].Value;
            this.LegendText = n_Node.Attributes["LegendText"].Value;
            this.ScaleFactor = Convert.ToDouble(n_Node.Attributes["ScaleFactor"].Value);
            this.ScaleOffset = Convert.ToDouble(n_Node.Attributes["ScaleOffset"].Value);
            this.CaptionColor = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["CaptionColor"].Value));
            this.LegendColor = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["LegendColor"].Value));
            this.ScaleFactorColor = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["ScaleFactorColor"].Value));
            this.FillScale = Convert.ToBoolean(n_Node.Attributes["FillScale"].Value);
            this.ShowRange = Convert.ToBoolean(n_Node.Attributes["ShowRange"].Value);
            // Older files without ShowBorder keep the current setting.
            if (n_Node.Attributes["ShowBorder"] != null)
            {
                this.ShowBorder = Convert.ToBoolean(n_Node.Attributes["ShowBorder"].Value);
            }
            // These receive the attribute node itself, which is null when the attribute is absent,
            // so reading its value is left to the helper.
            this.NumericShowCaption = Functions.TryParseXMLAttribute<bool>(n_Node.Attributes["NumericShowCaption"]);
            this.NumericShowUnits = Functions.TryParseXMLAttribute<bool>(n_Node.Attributes["NumericShowUnits"]);
            this.NumericShowScale = Functions.TryParseXMLAttribute<bool>(n_Node.Attributes["NumericShowScale"]);
            this.NumericCaptionWidth = Functions.TryParseXMLAttribute<int>(n_Node.Attributes["NumericCaptionWidth"]);
            this.NumericNumberWidth = Functions.TryParseXMLAttribute<int>(n_Node.Attributes["NumericNumberWidth"]);
            this.NumericUnitsWidth = Functions.TryParseXMLAttribute<int>(n_Node.Attributes["NumericUnitsWidth"]);
            this.NumericTextColor = Color.FromArgb(Functions.TryParseXMLAttribute<int>(n_Node.Attributes["NumericTextColor"]));
            this.NumericNumberColor = Color.FromArgb(Functions.TryParseXMLAttribute<int>(n_Node.Attributes["NumericNumberColor"]));
            this.NumericNumOfDigits = Functions.TryParseXMLAttribute<int>(n_Node.Attributes["NumericNumOfDigits"]);
            this.NumericNumOfDecimals = Functions.TryParseXMLAttribute<int>(n_Node.Attributes["NumericNumOfDecimals"]);
            this.NumericFontSize = Functions.TryParseXMLAttribute<int>(n_Node.Attributes["NumericFontSize"]);
            // DampeningFactor and ECMParameterID are required, like the other attributes read
            // through Value.
            this.DampeningFactor = Convert.ToInt32(n_Node.Attributes["DampeningFactor"].Value);
            this.ECMParameterID = Convert.ToInt64(n_Node.Attributes["ECMParameterID"].Value);
            // The saved location already includes the offsets passed to Serialize.
            base.Location = new Point(Convert.ToInt32(n_Node.Attributes["LocationX"].Value), Convert.ToInt32(n_Node.Attributes["LocationY"].Value));
            base.Height = Convert.ToInt32(n_Node.Attributes["Height"].Value);
            base.Width = Convert.ToInt32(n_Node.Attributes["Width"].Value);
            // Without this attribute, the display mode keeps its default.
            XmlAttribute displayValueAs = n_Node.Attributes["DisplayValueAs"];
            if (displayValueAs != null)
            {
                // Read before BuildGauge runs in the constructor, which builds the numeric format
                // string from it.
                this.DisplayValueAs = (Common.DisplayValueAsEnum) Convert.ToInt32(displayValueAs.Value);
            }
        }

        public Common.GaugeTypes GaugeType
        {
            get
            {
                return this._GaugeType;
            }
            set
            {
                // The field is written first, because SetDundasGaugeType reads GaugeType to pick
                // the kind.
                this._GaugeType = value;
                // The setter also sets DundasGaugeType, and on a new gauge the default size.
                // BuildGauge relies on both.
                this.SetDundasGaugeType();
            }
        }

        public bool IsSelected
        {
            set
            {
                this._IsSelected = value;
                // The highlight colour also goes to numeric indicators, since those paint their
                // own background.
                if (value)
                {
                    this.BackColor = Color.LightSteelBlue;
                    // The check uses the derived kind. For any other kind, only the control's own
                    // back colour changes.
                    if (this.DundasGaugeType == DundasGaugeTypes.Numeric)
                    {
                        foreach (NumericIndicator indicator in base.NumericIndicators)
                        {
                            indicator.BackColor = Color.LightSteelBlue;
                        }
                    }
                }
                else
                {
                    this.BackColor = Color.White;
                    if (this.DundasGaugeType == DundasGaugeTypes.Numeric)
                    {
                        foreach (NumericIndicator indicator in base.NumericIndicators)
                        {
                            indicator.BackColor = Color.White;
                        }
                    }
                }
            }
            get
            {
                return this._IsSelected;
            }
        }

        public Common.ApplicationModes ApplicationMode
        {
            get
            {
                return this._AppMode;
            }
            set
            {
                this._AppMode = value;
                // Design mode always shows a 1 px border. The menu text names the mode the item
                // switches to.
                if (value == Common.ApplicationModes.Design)
                {
                    base.BackFrame.BorderWidth = 1;
                    // Example: in Design mode the item reads "Normal Mode", and in Normal mode it
                    // reads "Design Mode".
                    this.mnuGaugePopup_SwitchModes.Text = this.NormalModeTitle;
                }
                else
                {
                    if (this._showBorder)
                    {
                        base.BackFrame.BorderWidth = 1;
                    }
                    else
                    {
                        base.BackFrame.BorderWidth = 0;
                    }
                    this.mnuGaugePopup_SwitchModes.Text = this.DesignModeTitle;
                    // Leaving design mode clears the selection highlight.
                    this.IsSelected = false;
                }
            }
        }

        public decimal SweepAngle
        {
            get
            {
                return this._SweepAngle;
            }
            set
            {
                this._SweepAngle = value;
                // Applies at once to a built circular scale.
                this.SetAngles();
            }
        }

        /// <summary>
        /// Like SweepAngle, the value is stored first and then applied to a built circular scale.
        /// </summary>
        public decimal StartAngle
        {
            get
            {
                return this._StartAngle;
            }
            set
            {
                this._StartAngle = value;
                this.SetAngles();
            }
        }

        public decimal ScaleStart
        {
            get
            {
                return this._ScaleStart;
            }
            set
            {
                this._ScaleStart = value;
                // Applies at once to a built scale. Before any build, the collection checks make
                // it do nothing.
                this.SetScaleValues();
            }
        }

        /// <summary>
        /// SetScaleValues writes both ends each time. Once ScaleStart and then ScaleEnd are set,
        /// the scale holds both new values, even when the new start lies above the old end.
        /// </summary>
        public decimal ScaleEnd
        {
            get
            {
                return this._ScaleEnd;
            }
            set
            {
                this._ScaleEnd = value;
                this.SetScaleValues();
            }
        }

        /// <summary>
        /// Stored only, with no SetTickValues call, so the change shows at the next BuildGauge.
        /// </summary>
        public bool ShowMajorTicks
        {
            get
            {
                return this._ShowMajorTicks;
            }
            set
            {
                this._ShowMajorTicks = value;
            }
        }

        /// <summary>
        /// Stored only, like ShowMajorTicks, so the change shows at the next BuildGauge.
        /// </summary>
        public bool ShowMinorTicks
        {
            get
            {
                return this._ShowMinorTicks;
            }
            set
            {
                this._ShowMinorTicks = value;
            }
        }

        public Common.MajorTickTypes MajorTickType
        {
            get
            {
                return this._MajorTickType;
            }
            set
            {
                this._MajorTickType = value;
                // Applies at once to a built scale, like the other tick setters below.
                this.SetTickValues();
            }
        }

        public Common.MajorTickTypes MinorTickType
        {
            get
            {
                return this._MinorTickType;
            }
            set
            {
                this._MinorTickType = value;
                this.SetTickValues();
            }
        }

        public int CustomTickValue
        {
            get
            {
                return this._CustomTickValue;
            }
            set
            {
                this._CustomTickValue = value;
                this.SetTickValues();
            }
        }

        public int MajorTickLength
        {
            get
            {
                return this._MajorTickLength;
            }
            set
            {
                this._MajorTickLength = value;
                this.SetTickValues();
            }
        }

        public int MajorTickWidth
        {
            get
            {
                return this._MajorTickWidth;
            }
            set
            {
                this._MajorTickWidth = value;
                this.SetTickValues();
            }
        }

        public int MinorTickInterval
        {
            get
            {
                return this._MinorTickInterval;
            }
            set
            {
                this._MinorTickInterval = value;
                this.SetTickValues();
            }
        }

        public int MinorTickLength
        {
            get
            {
                return this._MinorTickLength;
            }
            set
            {
                this._MinorTickLength = value;
                this.SetTickValues();
            }
        }

        public int MinorTickWidth
        {
            get
            {
                return this._MinorTickWidth;
            }
            set
            {
                this._MinorTickWidth = value;
                this.SetTickValues();
            }
        }

        /// <summary>
        /// The public setter writes the kind without touching GaugeType. BuildGauge builds whatever
        /// kind is set here, while ECMValue routes readings by GaugeType.
        /// </summary>
        public DundasGaugeTypes DundasGaugeType
        {
            get
            {
                return this._DundasGaugeType;
            }
            set
            {
                this._DundasGaugeType = value;
            }
        }

        /// <summary>
        /// Stored only. This and the other plain appearance, range and label properties below take
        /// effect at the next BuildGauge.
        /// </summary>
        public int ScaleAppearanceWidth
        {
            get
            {
                return this._ScaleAppearanceWidth;
            }
            set
            {
                this._ScaleAppearanceWidth = value;
            }
        }

        public int ScaleAppearanceShadow
        {
            get
            {
                return this._ScaleAppearanceShadow;
            }
            set
            {
                this._ScaleAppearanceShadow = value;
            }
        }

        public Color ScaleFillColor
        {
            get
            {
                return this._ScaleFillColor;
            }
            set
            {
                this._ScaleFillColor = value;
            }
        }

        public Color ScaleBorderColor
        {
            get
            {
                return this._ScaleBorderColor;
            }
            set
            {
                this._ScaleBorderColor = value;
            }
        }

        public Color PointerFillColor
        {
            get
            {
                return this._PointerFillColor;
            }
            set
            {
                this._PointerFillColor = value;
            }
        }

        public int RangeStartValue
        {
            get
            {
                return this._RangeStartValue;
            }
            set
            {
                this._RangeStartValue = value;
            }
        }

        public int RangeEndValue
        {
            get
            {
                return this._RangeEndValue;
            }
            set
            {
                this._RangeEndValue = value;
            }
        }

        public Color RangeFillColor
        {
            get
            {
                return this._RangeFillColor;
            }
            set
            {
                this._RangeFillColor = value;
            }
        }

        public Color RangeFillEndColor
        {
            get
            {
                return this._RangeFillEndColor;
            }
            set
            {
                this._RangeFillEndColor = value;
            }
        }

        public int Range1StartValue
        {
            get
            {
                return this._Range1StartValue;
            }
            set
            {
                this._Range1StartValue = value;
            }
        }

        public int Range2StartValue
        {
            get
            {
                return this._Range2StartValue;
            }
            set
            {
                this._Range2StartValue = value;
            }
        }

        public int Range3StartValue
        {
            get
            {
                return this._Range3StartValue;
            }
            set
            {
                this._Range3StartValue = value;
            }
        }

        public int Range3EndValue
        {
            get
            {
                return this._Range3EndValue;
            }
            set
            {
                this._Range3EndValue = value;
            }
        }

        public Color Range1Color
        {
            get
            {
                return this._Range1Color;
            }
            set
            {
                this._Range1Color = value;
            }
        }

        public Color Range2Color
        {
            get
            {
                return this._Range2Color;
            }
            set
            {
                this._Range2Color = value;
            }
        }

        public Color Range3Color
        {
            get
            {
                return this._Range3Color;
            }
            set
            {
                this._Range3Color = value;
            }
        }

        public string CaptionText
        {
            get
            {
                return this._CaptionText;
            }
            set
            {
                this._CaptionText = value;
            }
        }

        public string LegendText
        {
            get
            {
                return this._LegendText;
            }
            set
            {
                this._LegendText = value;
            }
        }

        public double ScaleFactor
        {
            get
            {
                return this._ScaleFactor;
            }
            set
            {
                this._ScaleFactor = value;
            }
        }

        public double ScaleOffset
        {
            get
            {
                return this._ScaleOffset;
            }
            set
            {
                this._ScaleOffset = value;
            }
        }

        public Color CaptionColor
        {
            get
            {
                return this._CaptionColor;
            }
            set
            {
                this._CaptionColor = value;
            }
        }

        public Color LegendColor
        {
            get
            {
                return this._LegendColor;
            }
            set
            {
                this._LegendColor = value;
            }
        }

        public Color ScaleFactorColor
        {
            get
            {
                return this._ScaleFactorColor;
            }
            set
            {
                this._ScaleFactorColor = value;
            }
        }

        public bool FillScale
        {
            get
            {
                return this._FillScale;
            }
            set
            {
                this._FillScale = value;
            }
        }

        public bool ShowRange
        {
            get
            {
                return this._ShowRange;
            }
            set
            {
                this._ShowRange = value;
            }
        }

        public int DampeningFactor
        {
            get
            {
                return this._DampeningFactor;
            }
            set
            {
                this._DampeningFactor = value;
            }
        }

        public long ECMParameterID
        {
            get
            {
                return this._ECMParameterID;
            }
            set
            {
                this._ECMParameterID = value;
            }
        }

        /// <summary>
        /// Write-only, with no getter. The last displayed value cannot be read back through this
        /// property.
        /// </summary>
        public double ECMValue
        {
            set
            {
                // The lock makes writes from different threads run one at a time on this control.
                lock (this)
                {
                    // The raw value is divided by ScaleFactor and then ScaleOffset is added.
                    // Example: raw 3000, factor 1000, offset 0 shows 3, and the gauge carries an
                    // "x1000" label. A factor of 0 means no division, never a divide by zero.
                    double displayValue = value;
                    if (this.ScaleFactor != 0.0)
                    {
                        displayValue /= this.ScaleFactor;
                    }
                    // Example with an offset: raw 500, factor 10 and offset -20 show 30.
                    displayValue += this.ScaleOffset;
                    // The switch uses GaugeType, not DundasGaugeType. A type with no case here
                    // ignores the reading.
                    switch (this.GaugeType)
                    {
                        case Common.GaugeTypes.Angular270:
                        case Common.GaugeTypes.Angular90Left:
                        case Common.GaugeTypes.Angular90Right:
                            // Index 0 exists only after BuildGauge has built the matching gauge
                            // kind.
                            base.CircularGauges[0].Pointers[0].Value = displayValue;
                            break;

                        case Common.GaugeTypes.VerticalBar:
                        case Common.GaugeTypes.HorizontalBar:
                        case Common.GaugeTypes.VerticalThermometer:
                        case Common.GaugeTypes.HorizontalThermometer:
                            // The same index-0 rule applies to the four linear types. A build of a
                            // different kind leaves LinearGauges empty.
                            base.LinearGauges[0].Pointers[0].Value = displayValue;
                            break;

                        case Common.GaugeTypes.Numeric:
                            // Labels[0] is always the number label, because BuildNumericGauge adds
                            // it before any other label. Hex and the "P" form cast to long, which
                            // drops the fraction, since X formatting needs an integral type.
                            // Example: 26 gives "0x1A" or "P001A". ASCII turns the eight bytes of
                            // the long into characters, low byte first on little-endian machines,
                            // so 65 gives "A" followed by seven zero characters.
                            base.Labels[0].Text = (this.DisplayValueAs == Common.DisplayValueAsEnum.Hex) ? string.Format(this._numericFormatString, (long) displayValue) : ((this.DisplayValueAs == Common.DisplayValueAsEnum.Character) ? Encoding.ASCII.GetString(BitConverter.GetBytes((long) displayValue)) : ((this.DisplayValueAs == Common.DisplayValueAsEnum.Decimal) ? string.Format(this._numericFormatString, displayValue) : string.Format(this._numericFormatString, (long) displayValue)));
                            break;

                        case Common.GaugeTypes.Digital:
                            // The LED lights only when the scaled value matches the "On" state.
                            base.StateIndicators[0].Value = displayValue;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Read-only. It is set when a move starts and is not reset on mouse up.
        /// </summary>
        public Point MouseOffset
        {
            get
            {
                return this._MouseOffset;
            }
        }

        /// <summary>
        /// Read by SetModificationCursor to leave the cursor alone during a move.
        /// </summary>
        public bool Moving
        {
            get
            {
                return this._Moving;
            }
        }

        /// <summary>
        /// Read by the mouse-move handler, which passes each move to ResizeGauge while this is
        /// true.
        /// </summary>
        public bool Resizing
        {
            get
            {
                return this._Resizing;
            }
        }

        /// <summary>
        /// The numeric settings take effect at the next BuildGauge, like the plain appearance
        /// properties.
        /// </summary>
        public bool NumericShowCaption
        {
            get
            {
                return this._numericShowCaption;
            }
            set
            {
                this._numericShowCaption = value;
            }
        }

        public bool NumericShowUnits
        {
            get
            {
                return this._numericShowUnits;
            }
            set
            {
                this._numericShowUnits = value;
            }
        }

        public bool NumericShowScale
        {
            get
            {
                return this._numericShowScale;
            }
            set
            {
                this._numericShowScale = value;
            }
        }

        public int NumericCaptionWidth
        {
            get
            {
                return this._numericCaptionWidth;
            }
            set
            {
                this._numericCaptionWidth = value;
            }
        }

        public int NumericNumberWidth
        {
            get
            {
                return this._numericNumberWidth;
            }
            set
            {
                this._numericNumberWidth = value;
            }
        }

        public int NumericUnitsWidth
        {
            get
            {
                return this._numericUnitsWidth;
            }
            set
            {
                this._numericUnitsWidth = value;
            }
        }

        public Color NumericTextColor
        {
            get
            {
                return this._numericTextColor;
            }
            set
            {
                this._numericTextColor = value;
            }
        }

        public Color NumericNumberColor
        {
            get
            {
                return this._numericNumberColor;
            }
            set
            {
                this._numericNumberColor = value;
            }
        }

        public int NumericNumOfDigits
        {
            get
            {
                return this._numericNumOfDigits;
            }
            set
            {
                this._numericNumOfDigits = value;
            }
        }

        /// <summary>
        /// Read into the format string when the numeric gauge is built. A change without a rebuild
        /// keeps the old number of decimals.
        /// </summary>
        public int NumericNumOfDecimals
        {
            get
            {
                return this._numericNumOfDecimals;
            }
            set
            {
                this._numericNumOfDecimals = value;
            }
        }

        public int NumericFontSize
        {
            get
            {
                return this._numericFontSize;
            }
            set
            {
                this._numericFontSize = value;
            }
        }

        /// <summary>
        /// Stored only. BuildGauge and the ApplicationMode setter turn it into a border width.
        /// </summary>
        public bool ShowBorder
        {
            get
            {
                return this._showBorder;
            }
            set
            {
                this._showBorder = value;
            }
        }

        /// <summary>
        /// The ECMValue setter reads this on every update to pick the conversion. The format string
        /// it formats with is built from this value only in BuildNumericGauge, so a change takes
        /// full effect after a rebuild.
        /// </summary>
        public Common.DisplayValueAsEnum DisplayValueAs
        {
            get
            {
                return this._DisplayValueAs;
            }
            set
            {
                this._DisplayValueAs = value;
            }
        }
    }
}
