/*
 * Builds a tabbed dialog of labelled editors in code and exposes each editor's value as a typed
 * property, so a caller fills the sheet by setting properties and reads the result back the same
 * way. The constructor first creates every control through the layout helpers, then sets the
 * new-gauge defaults through those same properties, which only works once the controls exist.
 * Picking a parameter in the list copies its name, unit and limits into the form, while setting
 * ECMParameterID selects one without copying anything. OK and Apply raise GaugeChanged; Cancel
 * only closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Controls;
using FENNORIO.Parameters;

namespace FENNORIO.PropertySheets
{
    /// <summary>
    /// The property sheet of a dashboard gauge: its parameter, type, scale, ticks, ranges, colours
    /// and numeric layout. Apply and OK raise GaugeChanged with the form as sender; the designer
    /// then builds a new gauge (AssociatedGauge null) or updates the associated one.
    /// </summary>
    public class GaugeProperties : Form
    {
        /// <summary>
        /// Every page made by Page is added here. It fills the form above the button panel.
        /// </summary>
        private TabControl tabs = new TabControl();
        /// <summary>
        /// Row cursor shared by the layout helpers. Page resets it to 10, and each Add places a row
        /// at it and then moves it down 29 pixels, so rows appear in the order they are created.
        /// </summary>
        private int _y;
        /// <summary>
        /// The chosen parameter's ID. A user pick in the combo box sets it, and so does
        /// ECMParameterID, even for an ID that has no entry in the chartable collection.
        /// </summary>
        private long _ecmParameterID;
        private bool _isNew;
        /// <summary>
        /// The enum combos hold boxed values of their enum, so SelectedItem can be set from, and
        /// cast back to, an enum value. The getters need a selection, which the constructor's
        /// defaults provide.
        /// </summary>
        private ComboBox parameter, gaugeType, displayValueAs, majorTickType, minorTickType;
        private TextBox captionText, legendText;
        /// <summary>
        /// Each spans -1,000,000 to 1,000,000, so a property setter given a value outside that
        /// range throws from NumericUpDown.
        /// </summary>
        private NumericUpDown scaleStart, scaleEnd, startAngle, sweepAngle, scaleFactor, scaleOffset, scaleWidth, scaleShadow,
            customTickValue, majorTickLength, majorTickWidth, minorTickInterval, minorTickLength, minorTickWidth,
            rangeStart, rangeEnd, range1Start, range2Start, range3Start, range3End, dampeningFactor,
            numericCaptionWidth, numericNumberWidth, numericUnitsWidth, numericDigits, numericDecimals, numericFontSize;
        private CheckBox showBorder, fillScale, showMajorTicks, showMinorTicks, showRange, numericShowCaption, numericShowUnits, numericShowScale;
        private ColorPicker captionColor, legendColor, pointerColor, scaleFactorColor, scaleFillColor, scaleBorderColor,
            rangeFillColor, rangeFillEndColor, range1Color, range2Color, range3Color, numericTextColor, numericNumberColor;

        /// <summary>
        /// Raised with this form as sender and empty arguments. Handlers read the new settings back
        /// from the form's properties.
        /// </summary>
        public event EventHandler GaugeChanged;

        public GaugeProperties()
        {
            Text = "Gauge Properties";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(390, 460);
            tabs.Dock = DockStyle.Fill;

            // Rows are laid out top to bottom in call order, so moving a call moves its row on the
            // page.
            TabPage page = Page("General");
            parameter = Add(page, "Parameter", new ComboBox());
            parameter.DropDownStyle = ComboBoxStyle.DropDownList;
            parameter.DisplayMember = "Name";
            // Only chartable parameters are offered, sorted by name with the culture-sensitive
            // string.Compare. DisplayMember shows each one by Name, while the item itself stays
            // the ECMParameter that the ECMParameterID setter looks up and selects.
            List<ECMParameter> parameters = new List<ECMParameter>(Config.Instance.ChartableParamsCollection.Values);
            parameters.Sort(delegate(ECMParameter a, ECMParameter b) { return string.Compare(a.Name, b.Name); });
            parameter.Items.AddRange(parameters.ToArray());
            // SelectionChangeCommitted is raised for a user's pick but not when SelectedItem is
            // set in code.
            parameter.SelectionChangeCommitted += new EventHandler(parameter_SelectionChangeCommitted);
            gaugeType = Choice(page, "Gauge type", typeof(GaugeTypes));
            displayValueAs = Choice(page, "Display value as", typeof(DisplayValueAsEnum));
            captionText = Add(page, "Caption", new TextBox());
            captionColor = Colour(page, "Caption colour");
            legendText = Add(page, "Legend (units)", new TextBox());
            legendColor = Colour(page, "Legend colour");
            pointerColor = Colour(page, "Pointer / LED colour");
            // The last argument of Number is the number of decimal places shown. Only the scale
            // values, factor and offset take 3; every other number is whole and read back as an
            // int.
            dampeningFactor = Number(page, "Dampening factor", 0);
            showBorder = Add(page, "Show border", new CheckBox());

            page = Page("Scale");
            scaleStart = Number(page, "Scale start", 3);
            scaleEnd = Number(page, "Scale end", 3);
            startAngle = Number(page, "Start angle", 0);
            sweepAngle = Number(page, "Sweep angle", 0);
            scaleFactor = Number(page, "Scale factor (divide by)", 3);
            scaleOffset = Number(page, "Scale offset", 3);
            scaleFactorColor = Colour(page, "Scale factor colour");
            fillScale = Add(page, "Fill scale", new CheckBox());
            scaleWidth = Number(page, "Scale width", 0);
            scaleShadow = Number(page, "Scale shadow", 0);
            scaleFillColor = Colour(page, "Scale fill colour");
            scaleBorderColor = Colour(page, "Scale border colour");

            page = Page("Ticks");
            showMajorTicks = Add(page, "Show major ticks", new CheckBox());
            majorTickType = Choice(page, "Major tick interval", typeof(MajorTickTypes));
            customTickValue = Number(page, "Custom major interval", 0);
            majorTickLength = Number(page, "Major tick length", 0);
            majorTickWidth = Number(page, "Major tick width", 0);
            showMinorTicks = Add(page, "Show minor ticks", new CheckBox());
            // The minor-tick list uses the same enum as the major one, which is why MinorTickType
            // is typed MajorTickTypes.
            minorTickType = Choice(page, "Minor tick interval", typeof(MajorTickTypes));
            minorTickInterval = Number(page, "Custom minor interval", 0);
            minorTickLength = Number(page, "Minor tick length", 0);
            minorTickWidth = Number(page, "Minor tick width", 0);

            page = Page("Ranges");
            showRange = Add(page, "Show ranges", new CheckBox());
            rangeStart = Number(page, "Dial range start", 0);
            rangeEnd = Number(page, "Dial range end", 0);
            rangeFillColor = Colour(page, "Dial range colour");
            rangeFillEndColor = Colour(page, "Dial range end colour");
            range1Start = Number(page, "Bar range 1 start", 0);
            range2Start = Number(page, "Bar range 2 start", 0);
            range3Start = Number(page, "Bar range 3 start", 0);
            range3End = Number(page, "Bar range 3 end", 0);
            range1Color = Colour(page, "Bar range 1 colour");
            range2Color = Colour(page, "Bar range 2 colour");
            range3Color = Colour(page, "Bar range 3 colour");

            page = Page("Numeric");
            numericShowCaption = Add(page, "Show caption", new CheckBox());
            numericShowUnits = Add(page, "Show units", new CheckBox());
            numericShowScale = Add(page, "Show scale factor", new CheckBox());
            numericCaptionWidth = Number(page, "Caption width", 0);
            numericNumberWidth = Number(page, "Number width", 0);
            numericUnitsWidth = Number(page, "Units width", 0);
            numericTextColor = Colour(page, "Text colour");
            numericNumberColor = Colour(page, "Number colour");
            numericDigits = Number(page, "Digits", 0);
            numericDecimals = Number(page, "Decimals", 0);
            numericFontSize = Number(page, "Font size", 0);

            Button ok = new Button();
            ok.Text = "OK";
            ok.Location = new Point(140, 8);
            // GaugeChanged is raised before setting DialogResult closes the modal form, so
            // handlers still read the values from the open sheet.
            ok.Click += delegate { OnGaugeChanged(); DialogResult = DialogResult.OK; };
            Button apply = new Button();
            apply.Text = "Apply";
            apply.Location = new Point(220, 8);
            // Apply raises the same event but leaves the form open, so it can be pressed any
            // number of times before OK or Cancel.
            apply.Click += delegate { OnGaugeChanged(); };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.Location = new Point(300, 8);
            // Cancel closes through its DialogResult alone and raises no event, so settings
            // already applied stay applied.
            cancel.DialogResult = DialogResult.Cancel;
            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            buttons.Controls.AddRange(new Control[] { ok, apply, cancel });
            // The fill-docked tabs are added before the bottom-docked panel. WinForms docks the
            // last-added control first, so the panel keeps its 40 pixels and the tabs take the
            // rest.
            Controls.Add(tabs);
            Controls.Add(buttons);
            // Enter acts as OK and Escape as Cancel.
            AcceptButton = ok;
            CancelButton = cancel;

            // The settings of a new gauge: a 270-degree dial from 0 to 100
            GaugeType = GaugeTypes.Angular270;
            // Defaults go through the public properties, so they must come after every control
            // above is created.
            DisplayValueAs = DisplayValueAsEnum.Decimal;
            CaptionColor = LegendColor = NumericTextColor = NumericNumberColor = Color.Black;
            PointerFillColor = Color.Red;
            ScaleFactorColor = Color.DimGray;
            // ScaleStartValue, Range1StartValue and any other number not set here stay at
            // NumericUpDown's initial 0. ShowBorder and NumericShowScale stay unchecked.
            ScaleEndValue = 100;
            StartAngle = 30;
            SweepAngle = 300;
            FillScale = ShowMajorTicks = ShowMinorTicks = ShowRange = true;
            ScaleAppearanceWidth = 2;
            ScaleFillColor = Color.Gray;
            ScaleBorderColor = Color.DimGray;
            MajorTickType = MinorTickType = MajorTickTypes.Automatic;
            CustomTickValue = 10;
            MajorTickLength = 14;
            MajorTickWidth = 6;
            MinorTickInterval = 2;
            MinorTickLength = 2;
            MinorTickWidth = 3;
            RangeStartValue = 80;
            RangeEndValue = 100;
            RangeFillColor = Color.Orange;
            RangeFillEndColor = Color.Red;
            // With range 1 left at 0, the bar ranges default to bands starting at 0, 50 and 80 and
            // ending at 100.
            Range2StartValue = 50;
            Range3StartValue = 80;
            Range3EndValue = 100;
            Range1Color = Color.LimeGreen;
            Range2Color = Color.Gold;
            Range3Color = Color.Red;
            NumericShowCaption = NumericShowUnits = true;
            NumericCaptionWidth = 80;
            NumericNumberWidth = 80;
            NumericUnitsWidth = 40;
            NumericNumOfDigits = 6;
            NumericNumOfDecimals = 1;
            NumericFontSize = 14;
        }

        #region Layout helpers
        /// <summary>
        /// Starts a new tab page and resets the row cursor, so every later Add lands on this page,
        /// starting from its top.
        /// </summary>
        private TabPage Page(string text)
        {
            TabPage page = new TabPage(text);
            tabs.TabPages.Add(page);
            _y = 10;
            return page;
        }

        /// <summary>
        /// Places a label at x 10, 3 pixels below the row top, and the control at x 180. Combo and
        /// text boxes get width 180 and all other controls 80. The cursor then advances 29 pixels.
        /// The control comes back as its own type, so callers can keep configuring it.
        /// </summary>
        private T Add<T>(TabPage page, string text, T control) where T : Control
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(10, _y + 3);
            control.Location = new Point(180, _y);
            control.Width = control is ComboBox || control is TextBox ? 180 : 80;
            page.Controls.Add(label);
            page.Controls.Add(control);
            _y += 29;
            return control;
        }

        /// <summary>
        /// Wraps Add for NumericUpDown with a fixed range and the given decimal places. The range
        /// is set before any value, so defaults such as a scale end of 100 are accepted.
        /// </summary>
        private NumericUpDown Number(TabPage page, string text, int decimals)
        {
            NumericUpDown number = new NumericUpDown();
            number.Minimum = -1000000;
            number.Maximum = 1000000;
            number.DecimalPlaces = decimals;
            return Add(page, text, number);
        }

        /// <summary>
        /// Fills a drop-down list with every value of the enum, in Enum.GetValues order, which
        /// sorts by underlying value. The list style allows only these values to be chosen. Nothing
        /// is selected until a property setter picks a value.
        /// </summary>
        private ComboBox Choice(TabPage page, string text, Type enumType)
        {
            ComboBox choice = Add(page, text, new ComboBox());
            choice.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (object value in Enum.GetValues(enumType))
                choice.Items.Add(value);
            return choice;
        }

        /// <summary>
        /// Height is set after Add, which sets only location and width, so each picker ends up 80
        /// by 22.
        /// </summary>
        private ColorPicker Colour(TabPage page, string text)
        {
            ColorPicker picker = Add(page, text, new ColorPicker());
            picker.BorderStyle = BorderStyle.FixedSingle;
            picker.Height = 22;
            return picker;
        }
        #endregion

        /// <summary>
        /// Choosing a parameter also takes its name, unit and range for the caption, legend and scale.
        /// </summary>
        private void parameter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The as-cast gives null when nothing is selected, and then nothing changes.
            ECMParameter param = parameter.SelectedItem as ECMParameter;
            if (param != null)
            {
                _ecmParameterID = param.ParameterID;
                CaptionText = param.Name;
                LegendText = param.Unit;
                // Replaces any typed caption, legend and scale with the parameter's values. A
                // limit outside ±1,000,000 makes the NumericUpDown setter throw.
                ScaleStartValue = param.MinValue;
                ScaleEndValue = param.MaxValue;
            }
        }

        protected virtual void OnGaugeChanged()
        {
            // Null when no handler is attached.
            if (GaugeChanged != null)
                GaugeChanged(this, EventArgs.Empty);
        }

        #region Properties
        public bool IsNew
        {
            get { return _isNew; }
            // Besides storing the flag, retitles the form: true gives "New Gauge" and false gives
            // "Gauge Properties".
            set { _isNew = value; Text = value ? "New Gauge" : "Gauge Properties"; }
        }

        /// <summary>
        /// The gauge these settings belong to; null until a new gauge has been built from them.
        /// </summary>
        public object AssociatedGauge { get; set; }

        public long ECMParameterID
        {
            get { return _ecmParameterID; }
            set
            {
                ECMParameter param;
                _ecmParameterID = value;
                // The ID is kept even when the lookup fails. The combo is then cleared, so the
                // getter can return an ID that the list does not show. Because this sets
                // SelectedItem in code, caption, legend and scale keep their current values.
                parameter.SelectedItem = Config.Instance.ChartableParamsCollection.TryGetValue(value, out param) ? param : null;
            }
        }

        /// <summary>
        /// The enum getters unbox SelectedItem and would throw if the combo had no selection.
        /// </summary>
        public GaugeTypes GaugeType { get { return (GaugeTypes)gaugeType.SelectedItem; } set { gaugeType.SelectedItem = value; } }
        public DisplayValueAsEnum DisplayValueAs { get { return (DisplayValueAsEnum)displayValueAs.SelectedItem; } set { displayValueAs.SelectedItem = value; } }
        public MajorTickTypes MajorTickType { get { return (MajorTickTypes)majorTickType.SelectedItem; } set { majorTickType.SelectedItem = value; } }
        public MajorTickTypes MinorTickType { get { return (MajorTickTypes)minorTickType.SelectedItem; } set { minorTickType.SelectedItem = value; } }
        public string CaptionText { get { return captionText.Text; } set { captionText.Text = value; } }
        public string LegendText { get { return legendText.Text; } set { legendText.Text = value; } }
        public decimal ScaleStartValue { get { return scaleStart.Value; } set { scaleStart.Value = value; } }
        public decimal ScaleEndValue { get { return scaleEnd.Value; } set { scaleEnd.Value = value; } }
        public decimal StartAngle { get { return startAngle.Value; } set { startAngle.Value = value; } }
        public decimal SweepAngle { get { return sweepAngle.Value; } set { sweepAngle.Value = value; } }
        /// <summary>
        /// The double properties convert through decimal, so NaN, infinity or a value beyond
        /// decimal's range throws OverflowException. A value within decimal's range but beyond
        /// ±1,000,000 is rejected by the control.
        /// </summary>
        public double ScaleFactor { get { return (double)scaleFactor.Value; } set { scaleFactor.Value = (decimal)value; } }
        public double ScaleOffset { get { return (double)scaleOffset.Value; } set { scaleOffset.Value = (decimal)value; } }
        /// <summary>
        /// The int getters cast the decimal Value, dropping any fraction; for example, 2.9 reads
        /// back as 2.
        /// </summary>
        public int ScaleAppearanceWidth { get { return (int)scaleWidth.Value; } set { scaleWidth.Value = value; } }
        public int ScaleAppearanceShadow { get { return (int)scaleShadow.Value; } set { scaleShadow.Value = value; } }
        public int CustomTickValue { get { return (int)customTickValue.Value; } set { customTickValue.Value = value; } }
        public int MajorTickLength { get { return (int)majorTickLength.Value; } set { majorTickLength.Value = value; } }
        public int MajorTickWidth { get { return (int)majorTickWidth.Value; } set { majorTickWidth.Value = value; } }
        public int MinorTickInterval { get { return (int)minorTickInterval.Value; } set { minorTickInterval.Value = value; } }
        public int MinorTickLength { get { return (int)minorTickLength.Value; } set { minorTickLength.Value = value; } }
        public int MinorTickWidth { get { return (int)minorTickWidth.Value; } set { minorTickWidth.Value = value; } }
        public int RangeStartValue { get { return (int)rangeStart.Value; } set { rangeStart.Value = value; } }
        public int RangeEndValue { get { return (int)rangeEnd.Value; } set { rangeEnd.Value = value; } }
        public int Range1StartValue { get { return (int)range1Start.Value; } set { range1Start.Value = value; } }
        public int Range2StartValue { get { return (int)range2Start.Value; } set { range2Start.Value = value; } }
        public int Range3StartValue { get { return (int)range3Start.Value; } set { range3Start.Value = value; } }
        public int Range3EndValue { get { return (int)range3End.Value; } set { range3End.Value = value; } }
        public int DampeningFactor { get { return (int)dampeningFactor.Value; } set { dampeningFactor.Value = value; } }
        public int NumericCaptionWidth { get { return (int)numericCaptionWidth.Value; } set { numericCaptionWidth.Value = value; } }
        public int NumericNumberWidth { get { return (int)numericNumberWidth.Value; } set { numericNumberWidth.Value = value; } }
        public int NumericUnitsWidth { get { return (int)numericUnitsWidth.Value; } set { numericUnitsWidth.Value = value; } }
        public int NumericNumOfDigits { get { return (int)numericDigits.Value; } set { numericDigits.Value = value; } }
        public int NumericNumOfDecimals { get { return (int)numericDecimals.Value; } set { numericDecimals.Value = value; } }
        public int NumericFontSize { get { return (int)numericFontSize.Value; } set { numericFontSize.Value = value; } }
        public bool ShowBorder { get { return showBorder.Checked; } set { showBorder.Checked = value; } }
        public bool FillScale { get { return fillScale.Checked; } set { fillScale.Checked = value; } }
        public bool ShowMajorTicks { get { return showMajorTicks.Checked; } set { showMajorTicks.Checked = value; } }
        public bool ShowMinorTicks { get { return showMinorTicks.Checked; } set { showMinorTicks.Checked = value; } }
        public bool ShowRange { get { return showRange.Checked; } set { showRange.Checked = value; } }
        public bool NumericShowCaption { get { return numericShowCaption.Checked; } set { numericShowCaption.Checked = value; } }
        public bool NumericShowUnits { get { return numericShowUnits.Checked; } set { numericShowUnits.Checked = value; } }
        public bool NumericShowScale { get { return numericShowScale.Checked; } set { numericShowScale.Checked = value; } }
        public Color CaptionColor { get { return captionColor.Color; } set { captionColor.Color = value; } }
        public Color LegendColor { get { return legendColor.Color; } set { legendColor.Color = value; } }
        public Color PointerFillColor { get { return pointerColor.Color; } set { pointerColor.Color = value; } }
        public Color ScaleFactorColor { get { return scaleFactorColor.Color; } set { scaleFactorColor.Color = value; } }
        public Color ScaleFillColor { get { return scaleFillColor.Color; } set { scaleFillColor.Color = value; } }
        public Color ScaleBorderColor { get { return scaleBorderColor.Color; } set { scaleBorderColor.Color = value; } }
        public Color RangeFillColor { get { return rangeFillColor.Color; } set { rangeFillColor.Color = value; } }
        public Color RangeFillEndColor { get { return rangeFillEndColor.Color; } set { rangeFillEndColor.Color = value; } }
        public Color Range1Color { get { return range1Color.Color; } set { range1Color.Color = value; } }
        public Color Range2Color { get { return range2Color.Color; } set { range2Color.Color = value; } }
        public Color Range3Color { get { return range3Color.Color; } set { range3Color.Color = value; } }
        public Color NumericTextColor { get { return numericTextColor.Color; } set { numericTextColor.Color = value; } }
        public Color NumericNumberColor { get { return numericNumberColor.Color; } set { numericNumberColor.Color = value; } }
        #endregion
    }
}
