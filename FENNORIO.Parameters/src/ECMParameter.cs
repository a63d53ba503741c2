/*
 * Builds one ECM parameter from its Parameter node in the AXM: the constructor reads the
 * attributes, with defaults for the optional ones, then the axes, the enumerations and, when
 * ArrayValue children exist, a table. Bytes read from the ECM come in through SetDataValue and
 * become engineering values by ReadRaw and ToEngineering. Bytes to write go out through
 * AsWriteableMessageParameter and ToRaw, which use the formula's inverse. Every parameter at the
 * same address shares one MemoryAddress entry from the dictionary passed in, whose bytes let
 * bit-masked fields merge. A compared calibration sets ComparedValue or SetArrayComparedValue, and
 * UpdateCompareStatus keeps CompareStatus and ArrayDifferenceCount current as values change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using FENNORIO.Common;
using FENNORIO.Data;
using FENNORIO.ExpressionEvaluation;

namespace FENNORIO.Parameters
{
    /// <summary>
    /// One characteristic or measurement of the ECM, built from its Parameter node in the AXM.
    /// The Formula, an expression of the raw value X, gives the engineering value. A scalar holds
    /// Value; a table (a node with ArrayValue children) holds ArrayData, one decimal per cell,
    /// stored in memory row by row.
    /// </summary>
    public class ECMParameter
    {
        #region Declaration Section

        /// <summary>
        /// Used for every number parse and format, so AXM text reads the same whatever the
        /// machine's locale.
        /// </summary>
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        /// <summary>
        /// Kept so ReadAttribute and UpdateBaseA2L keep working on the same node after
        /// construction; UpdateBaseA2L writes back into it.
        /// </summary>
        private XmlNode _node;
        /// <summary>
        /// The entry shared by all parameters at MemoryAddress; its Value holds the last known raw
        /// bytes of that address.
        /// </summary>
        private MemoryAddress _sharedAddress;
        private string _formula;
        /// <summary>
        /// Bytes per element, default 1. ReadRaw and ToRaw build an element in a 64-bit value, so
        /// it holds at most 8 bytes.
        /// </summary>
        private int _elementSize;
        private bool _signed;
        private ByteOrder _byteOrder;
        /// <summary>
        /// Zero means a plain element; a nonzero mask selects the field's bits inside the element,
        /// starting at MaskShift.
        /// </summary>
        private ulong _bitMask;
        private uint _daqRateID;

        private decimal _value;
        private TCDataTable _arrayData;
        private bool _userModifiedValue;
        /// <summary>
        /// Indexed [column, row], unlike _comparedArray, which is [row, column].
        /// </summary>
        private bool[,] _userModifiedTableFlagValues;
        private ECMParameterAxisCollection _axisCollection = new ECMParameterAxisCollection();
        private ECMEnumerationCollection _enumerationCollection = new ECMEnumerationCollection();

        private CalCompareStatus _compareStatus = CalCompareStatus.NotSpecified;
        private bool _hasComparedValue;
        private decimal _comparedValue;
        private decimal?[,] _comparedArray;
        /// <summary>
        /// Cells whose status is not Same, so Missing cells count too.
        /// </summary>
        private int _arrayDifferenceCount;

        #endregion Declaration Section

        #region Events

        public event EventHandler ValueChanged;
        public event EventHandler ArrayDataSourceChanged;
        public event EventHandler ComparedValueChanged;
        public event ParameterCompareStatusEventHandler CompareStatusChanged;
        public event EventHandler UserModifiedTableValueFlagsCleared;

        #endregion Events

        #region Constructor

        /// <summary>
        /// Reads the parameter from its AXM node and joins the memory address it shares with the
        /// other parameters at that address, adding the address when it is new.
        /// </summary>
        public ECMParameter(XmlNode parameterNode, Dictionary<uint, MemoryAddress> memoryAddresses)
        {
            // ID, Name, Formula, Address and Calibratable are read without a default, so a node
            // missing one throws a NullReferenceException.
            _node = parameterNode;
            ParameterID = Convert.ToInt64(parameterNode.Attributes["ID"].Value, Invariant);
            Name = parameterNode.Attributes["Name"].Value;
            Description = ReadAttribute("Description", "");
            Unit = ReadAttribute("Unit", "");
            // Parsed without regard to case; a name that is not an A2LParameterType throws.
            DisplayType = (A2LParameterType)Enum.Parse(typeof(A2LParameterType), ReadAttribute("DisplayType", "Unknown"), true);
            _formula = parameterNode.Attributes["Formula"].Value;
            // Address is hexadecimal, e.g. "1F40" gives 8000.
            MemoryAddress = Convert.ToUInt32(parameterNode.Attributes["Address"].Value, 16);
            _elementSize = Convert.ToInt32(ReadAttribute("Size", "1"), Invariant);
            // Convert.ToBoolean takes "True" or "False" in any case; other text throws a
            // FormatException.
            _signed = Convert.ToBoolean(ReadAttribute("Signed", "False"));
            _byteOrder = (ByteOrder)Enum.Parse(typeof(ByteOrder), ReadAttribute("ByteOrder", "MSB"), true);
            // Hexadecimal, e.g. "30" gives 0x30, a two-bit field with MaskShift 4.
            _bitMask = Convert.ToUInt64(ReadAttribute("BitMask", "0"), 16);
            _daqRateID = Convert.ToUInt32(ReadAttribute("DAQRateID", "0"), Invariant);
            MinValue = Convert.ToDecimal(ReadAttribute("MinValue", "0"), Invariant);
            MaxValue = Convert.ToDecimal(ReadAttribute("MaxValue", "0"), Invariant);
            Step = Convert.ToDecimal(ReadAttribute("Step", "1"), Invariant);
            Scale = Convert.ToInt32(ReadAttribute("Scale", "0"), Invariant);
            Visible = Convert.ToBoolean(ReadAttribute("Visible", "True"));
            Calibratable = Convert.ToBoolean(parameterNode.Attributes["Calibratable"].Value);
            Chartable = Convert.ToBoolean(ReadAttribute("Chartable", "False"));
            FaultCode = Convert.ToBoolean(ReadAttribute("FaultCode", "False"));
            // Set directly rather than through SetValue, so no event is raised and the value does
            // not count as a user change.
            _value = Convert.ToDecimal(ReadAttribute("Value", "0"), Invariant);

            // Marks are space-separated decimals, e.g. "0 500 1000" gives three marks;
            // RemoveEmptyEntries lets repeated spaces pass.
            foreach (XmlNode axisNode in parameterNode.SelectNodes("Axis"))
            {
                ECMEnumerationCollection labels = new ECMEnumerationCollection();
                foreach (XmlNode labelNode in axisNode.SelectNodes("Label"))
                {
                    labels.Add(new ECMEnumeration(labelNode));
                }
                List<decimal> marks = new List<decimal>();
                foreach (string mark in ReadAttribute(axisNode, "Marks", "").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    marks.Add(Convert.ToDecimal(mark, Invariant));
                }
                _axisCollection.Add(new ECMParameterAxis(axisNode.Attributes["Orientation"].Value, ReadAttribute(axisNode, "InputQuantity", ""),
                    ReadAttribute(axisNode, "Unit", ""), ReadAttribute(axisNode, "AxisPointsRef", ""), marks.ToArray(), labels));
            }
            foreach (XmlNode enumerationNode in parameterNode.SelectNodes("Enumeration"))
            {
                _enumerationCollection.Add(new ECMEnumeration(enumerationNode));
            }

            // ArrayData is still null here, so GetParameterDataTable sizes the table from the
            // largest XIndex and YIndex. Setting the property also hooks ColumnChanged and sizes
            // the user-modified flags.
            if (parameterNode.SelectSingleNode("ArrayValue") != null)
            {
                TCDataTable table = null;
                GetParameterDataTable(this, parameterNode, ref table);
                ArrayData = table;
            }

            // The first parameter at an address creates the entry with no bytes; later ones at the
            // same address reuse it.
            if (!memoryAddresses.TryGetValue(MemoryAddress, out _sharedAddress))
            {
                _sharedAddress = new MemoryAddress(MemoryAddress, null);
                memoryAddresses.Add(MemoryAddress, _sharedAddress);
            }
            // Live data reaches every scalar at the address, bit-masked ones included.
            if (_arrayData == null)
            {
                _sharedAddress.ValueChanged += new EventHandler(SharedAddress_ValueChanged);
            }
            // For a bit field, this stores the initial value's bits in the shared entry. Each
            // later field at the address merges its bits with those already there.
            KeepKnownBits();
        }

        #endregion Constructor

        #region Properties

        public long ParameterID { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Unit { get; private set; }
        public A2LParameterType DisplayType { get; private set; }
        public uint MemoryAddress { get; private set; }
        public decimal MinValue { get; private set; }
        public decimal MaxValue { get; private set; }
        public decimal Step { get; private set; }

        /// <summary>
        /// Number of decimals shown.
        /// </summary>
        public int Scale { get; private set; }
        public bool Visible { get; private set; }
        internal bool Calibratable { get; private set; }
        internal bool Chartable { get; private set; }
        internal bool FaultCode { get; private set; }

        /// <summary>
        /// Bytes in ECM memory: the element size times the number of cells.
        /// </summary>
        public uint TotalByteSize
        {
            // E.g. 2-byte elements in a table of 4 rows and 3 columns give 24 bytes.
            get { return (uint)(_elementSize * (_arrayData == null ? 1 : _arrayData.Rows.Count * _arrayData.Columns.Count)); }
        }

        /// <summary>
        /// The engineering value of a scalar. Set here it counts as a user change.
        /// </summary>
        public decimal Value
        {
            get { return _value; }
            // An equal value changes nothing, so it neither raises ValueChanged nor sets
            // UserModifiedValue.
            set { SetValue(value, true); }
        }

        /// <summary>
        /// The cells of a table, null for a scalar. Replacing it clears the user-modified flags.
        /// </summary>
        public TCDataTable ArrayData
        {
            get { return _arrayData; }
            set
            {
                if (_arrayData != null)
                {
                    // The old table is unhooked, so its edits no longer trigger a recompare.
                    _arrayData.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(ArrayData_ColumnChanged);
                }
                _arrayData = value;
                // The flags of a new table start all false, sized [columns, rows]; a null table
                // leaves them null.
                _userModifiedTableFlagValues = null;
                if (_arrayData != null)
                {
                    _arrayData.ColumnChanged += new System.Data.DataColumnChangeEventHandler(ArrayData_ColumnChanged);
                    _userModifiedTableFlagValues = new bool[_arrayData.Columns.Count, _arrayData.Rows.Count];
                    // A table compare in progress is redone against the new cells; the status
                    // event fires only if the status changes.
                    if (_comparedArray != null)
                    {
                        UpdateCompareStatus(false);
                    }
                }
                if (ArrayDataSourceChanged != null)
                    ArrayDataSourceChanged(this, EventArgs.Empty);
            }
        }

        public ECMParameterAxisCollection AxisCollection
        {
            get { return _axisCollection; }
        }

        public ECMParameterAxis XAxis
        {
            get { return _axisCollection.Item("X"); }
        }

        public ECMParameterAxis YAxis
        {
            get { return _axisCollection.Item("Y"); }
        }

        public ECMEnumerationCollection EnumerationCollection
        {
            get { return _enumerationCollection; }
        }

        #endregion Properties

        #region Raw data

        /// <summary>
        /// The engineering value of the first element held in the raw bytes.
        /// </summary>
        public double GetEngineeringValue(byte[] raw)
        {
            // Offset 0, so for a table this is the first cell.
            return ToEngineering(raw, 0);
        }

        /// <summary>
        /// Takes the bytes read from the ECM as the current value or table, without marking them
        /// as user changes.
        /// </summary>
        public void SetDataValue(byte[] raw)
        {
            if (_arrayData == null)
            {
                // Stored first, so the address's known bytes are current before the value is
                // converted. ToRaw of any bit field at this address merges with these bytes.
                _sharedAddress.Value = raw;
                // byUser is false, so UserModifiedValue keeps its state.
                SetValue((decimal)ToEngineering(raw, 0), false);
            }
            else
            {
                int columns = _arrayData.Columns.Count;
                _arrayData.BeginBatchUpdate();
                // Cell i is row i / columns, column i % columns, at byte i * elementSize. E.g.
                // with 3 columns and 2-byte elements, i = 4 is row 1, column 1, offset 8.
                for (int i = 0; i < _arrayData.Rows.Count * columns; i++)
                {
                    _arrayData.Rows[i / columns][i % columns] = (decimal)ToEngineering(raw, i * _elementSize);
                }
                _arrayData.EndBatchUpdate();
            }
        }

        /// <summary>
        /// Only address and length, for a read of TotalByteSize bytes.
        /// </summary>
        public MessageParameter AsReadableMessageParameter()
        {
            return new MessageParameter(ParameterID, MemoryAddress, TotalByteSize);
        }

        public MessageParameter AsWriteableMessageParameter()
        {
            return AsWriteableMessageParameter(false);
        }

        /// <summary>
        /// The raw bytes of the current value or table. With onlyModified, only the bytes of the
        /// cells the user changed are marked to be written (all bytes of a scalar).
        /// </summary>
        public MessageParameter AsWriteableMessageParameter(bool onlyModified)
        {
            byte[] raw = new byte[TotalByteSize];
            if (_arrayData == null)
            {
                // A bit field gets the other bits of its address from the shared bytes.
                ToRaw(_value, raw, 0);
            }
            else
            {
                int columns = _arrayData.Columns.Count;
                // Same row-major order and offsets as SetDataValue, so reading and writing a table
                // are symmetric.
                for (int i = 0; i < _arrayData.Rows.Count * columns; i++)
                {
                    ToRaw((decimal)_arrayData.Rows[i / columns][i % columns], raw, i * _elementSize);
                }
            }
            MessageParameter parameter = new MessageParameter(ParameterID, raw, MemoryAddress);
            if (onlyModified)
            {
                bool[] mask = new bool[raw.Length];
                for (int i = 0; i < mask.Length; i++)
                {
                    // Byte i belongs to cell i / elementSize, which is split into column = cell %
                    // columns and row = cell / columns to index the flags. E.g. 2-byte cells and 3
                    // columns: byte 9 is cell 4, flag [1, 1]. WriteCalibrationMessage then
                    // downloads each run of true bytes separately.
                    int cell = i / _elementSize;
                    mask[i] = _arrayData == null || _userModifiedTableFlagValues[cell % _arrayData.Columns.Count, cell / _arrayData.Columns.Count];
                }
                parameter.RawBytesMask = mask;
            }
            return parameter;
        }

        public DAQParameter AsDAQParameter()
        {
            return new DAQParameter(ParameterID, MemoryAddress, TotalByteSize, _daqRateID);
        }

        /// <summary>
        /// The value limited to MinValue..MaxValue and moved to the nearest MinValue + k * Step.
        /// </summary>
        public double AlignValueToParameterStep(double value)
        {
            // E.g. MinValue 0, MaxValue 10, Step 4, value 10: (10 − 0) / 4 = 2.5 rounds to even,
            // giving 2, so the result is 8. With Step 6, the result 12 is capped to MaxValue 10.
            decimal aligned = Math.Min(MaxValue, Math.Max(MinValue, (decimal)value));
            // A Step of zero or less only clamps the value.
            if (Step > 0)
            {
                aligned = Math.Min(MaxValue, MinValue + Math.Round((aligned - MinValue) / Step) * Step);
            }
            return (double)aligned;
        }

        #endregion Raw data

        #region User modification

        public bool UserModifiedValue
        {
            get { return _userModifiedValue; }
        }

        /// <summary>
        /// Indexed [column, row] in ArrayData coordinates; null for a scalar.
        /// </summary>
        public bool[,] UserModifiedTableFlagValues
        {
            get { return _userModifiedTableFlagValues; }
        }

        public bool SuppressUserModifiedCellChangedEvent { get; set; }

        public void SetUserModifiedTableValueFlag(int row, int col)
        {
            // The arguments are (row, col) but the array is [col, row]. On a scalar the array is
            // null, so this call throws.
            _userModifiedTableFlagValues[col, row] = true;
            _userModifiedValue = true;
        }

        /// <summary>
        /// The value now matches the ECM: called after a read or a confirmed write.
        /// </summary>
        public void ClearUserModifiedTableValueFlags()
        {
            // A scalar has no flags, so only UserModifiedValue is cleared. The event is raised
            // even if nothing was set.
            if (_userModifiedTableFlagValues != null)
            {
                Array.Clear(_userModifiedTableFlagValues, 0, _userModifiedTableFlagValues.Length);
            }
            _userModifiedValue = false;
            if (UserModifiedTableValueFlagsCleared != null)
                UserModifiedTableValueFlagsCleared(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the current value or cells of a calibratable parameter into its node of the
        /// AXM, from which calibration files and workspaces are written.
        /// </summary>
        public void UpdateBaseA2L()
        {
            // A parameter that is not calibratable keeps its node as read.
            if (!Calibratable)
                return;
            if (_arrayData == null)
            {
                ((XmlElement)_node).SetAttribute("Value", _value.ToString(Invariant));
            }
            else
            {
                // Each cell is written at XIndex as column and YIndex as row. Cells without a node
                // are not written; a node indexing past the table throws.
                foreach (XmlNode arrayValueNode in _node.SelectNodes("ArrayValue"))
                {
                    int x = Convert.ToInt32(arrayValueNode.Attributes["XIndex"].Value, Invariant);
                    int y = Convert.ToInt32(arrayValueNode.Attributes["YIndex"].Value, Invariant);
                    arrayValueNode.InnerText = ((decimal)_arrayData.Rows[y][x]).ToString(Invariant);
                }
            }
        }

        #endregion User modification

        #region Compare

        public CalCompareStatus CompareStatus
        {
            get { return _compareStatus; }
        }

        /// <summary>
        /// When set, OnCompareStatusChanged still lets the status be stored but raises no event.
        /// </summary>
        public bool SuppressCompareStatusChangedEvent { get; set; }

        public int ArrayDifferenceCount
        {
            get { return _arrayDifferenceCount; }
        }

        /// <summary>
        /// The scalar value of the compared calibration; setting it compares it with Value.
        /// </summary>
        public decimal ComparedValue
        {
            get { return _comparedValue; }
            set
            {
                // The status event is raised on every set, even if unchanged. The compare rounds
                // both values to Scale, e.g. at Scale 2, 1.004 and 1.000 are Same.
                _comparedValue = value;
                _hasComparedValue = true;
                UpdateCompareStatus(true);
                OnComparedValueChanged();
            }
        }

        /// <summary>
        /// Sets the status as given; NotSpecified also drops the compared value.
        /// </summary>
        public void SetCompareStatus(CalCompareStatus status, bool fromCompareValueSet)
        {
            // The status is taken as given, not computed, and reported even if unchanged.
            _compareStatus = status;
            if (status == CalCompareStatus.NotSpecified)
            {
                // The compared value and difference count stay, though nothing uses them until a
                // new compare.
                _hasComparedValue = false;
                _comparedArray = null;
            }
            OnCompareStatusChanged(new ParameterCompareStatusEventArgs(status, fromCompareValueSet));
        }

        /// <summary>
        /// Ends compare mode without telling the tree, which is reset by its owner.
        /// </summary>
        public void ClearCompareMode()
        {
            // Raises ComparedValueChanged but no CompareStatusChanged.
            _hasComparedValue = false;
            _comparedArray = null;
            _comparedValue = 0;
            _arrayDifferenceCount = 0;
            _compareStatus = CalCompareStatus.NotSpecified;
            OnComparedValueChanged();
        }

        /// <summary>
        /// Reads the cells of the compared calibration's Parameter node and compares the table.
        /// </summary>
        public void SetArrayComparedValue(XmlNode calParameterNode)
        {
            // Needs a table; for a scalar _arrayData is null and this throws. Cells without an
            // ArrayValue node stay null and read as Missing; out-of-range indices are skipped.
            _comparedArray = new decimal?[_arrayData.Rows.Count, _arrayData.Columns.Count];
            foreach (XmlNode arrayValueNode in calParameterNode.SelectNodes("ArrayValue"))
            {
                int x = Convert.ToInt32(arrayValueNode.Attributes["XIndex"].Value, Invariant);
                int y = Convert.ToInt32(arrayValueNode.Attributes["YIndex"].Value, Invariant);
                if (y < _arrayData.Rows.Count && x < _arrayData.Columns.Count)
                {
                    _comparedArray[y, x] = Convert.ToDecimal(arrayValueNode.InnerText, Invariant);
                }
            }
            _hasComparedValue = true;
            UpdateCompareStatus(true);
            OnComparedValueChanged();
        }

        /// <summary>
        /// The compare status of one cell, with its current and compared values.
        /// </summary>
        public CalCompareStatus GetArrayItemCompareStatus(int row, int col, ref decimal current, ref decimal compared)
        {
            // For a scalar or a position out of range, current and compared are left as passed in.
            if (_arrayData == null || row < 0 || col < 0 || row >= _arrayData.Rows.Count || col >= _arrayData.Columns.Count)
                return CalCompareStatus.NotSpecified;
            // current is filled before the compare checks, so callers get it even when the result
            // is NotSpecified or Missing.
            current = (decimal)_arrayData.Rows[row][col];
            if (_comparedArray == null)
                return CalCompareStatus.NotSpecified;
            if (_comparedArray[row, col] == null)
                return CalCompareStatus.Missing;
            compared = _comparedArray[row, col].Value;
            // E.g. at Scale 1, 2.44 and 2.36 both round to 2.4, so the cell counts as Same.
            return Math.Round(current, Scale) == Math.Round(compared, Scale) ? CalCompareStatus.Same : CalCompareStatus.Different;
        }

        #endregion Compare

        #region Static Methods

        /// <summary>
        /// Builds a table shaped like the parameter's ArrayData (or, before it has one, by the
        /// largest XIndex and YIndex) and fills it from the node's ArrayValue children.
        /// </summary>
        public static void GetParameterDataTable(ECMParameter param, XmlNode parameterNode, ref TCDataTable table)
        {
            XmlNodeList arrayValueNodes = parameterNode.SelectNodes("ArrayValue");
            int rows = 0;
            int columns = 0;
            // An existing table keeps its shape, and nodes outside it are skipped. Otherwise, e.g.
            // a largest XIndex of 4 and YIndex of 2 give 5 columns and 3 rows.
            if (param.ArrayData != null)
            {
                rows = param.ArrayData.Rows.Count;
                columns = param.ArrayData.Columns.Count;
            }
            else
            {
                foreach (XmlNode arrayValueNode in arrayValueNodes)
                {
                    columns = Math.Max(columns, Convert.ToInt32(arrayValueNode.Attributes["XIndex"].Value, Invariant) + 1);
                    rows = Math.Max(rows, Convert.ToInt32(arrayValueNode.Attributes["YIndex"].Value, Invariant) + 1);
                }
            }

            table = new TCDataTable();
            for (int c = 0; c < columns; c++)
            {
                // Columns are named "0", "1" and so on; DefaultValue 0 makes cells without an
                // ArrayValue node read 0.
                table.Columns.Add(c.ToString(Invariant), typeof(decimal)).DefaultValue = 0m;
            }
            for (int r = 0; r < rows; r++)
            {
                table.Rows.Add(table.NewRow());
            }
            foreach (XmlNode arrayValueNode in arrayValueNodes)
            {
                int x = Convert.ToInt32(arrayValueNode.Attributes["XIndex"].Value, Invariant);
                int y = Convert.ToInt32(arrayValueNode.Attributes["YIndex"].Value, Invariant);
                if (y < rows && x < columns)
                {
                    table.Rows[y][x] = Convert.ToDecimal(arrayValueNode.InnerText, Invariant);
                }
            }
            // The loaded cells count as unchanged in the table's row state.
            table.AcceptChanges();
        }

        #endregion Static Methods

        #region Private Methods

        private string ReadAttribute(string name, string defaultValue)
        {
            return ReadAttribute(_node, name, defaultValue);
        }

        private static string ReadAttribute(XmlNode node, string name, string defaultValue)
        {
            XmlAttribute attribute = node.Attributes[name];
            // Only a missing attribute gets the default; a present but empty one returns "", which
            // the numeric converts then reject.
            return attribute != null ? attribute.Value : defaultValue;
        }

        private void SetValue(decimal value, bool byUser)
        {
            // An equal value ends here with no event, flag or bit refresh. This also stops the
            // round trip when the shared address reports this same value back.
            if (value != _value)
            {
                _value = value;
                // Done before the events, so handlers already see the address's bytes updated.
                KeepKnownBits();
                if (byUser)
                    _userModifiedValue = true;
                if (_hasComparedValue)
                    UpdateCompareStatus(false);
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The bits known at the address follow a bit-masked field's value, so a write of any field
        /// there carries the others.
        /// </summary>
        private void KeepKnownBits()
        {
            // Plain elements update the shared bytes only through SetDataValue.
            if (_bitMask != 0)
            {
                byte[] raw = new byte[_elementSize];
                // ToRaw merges the other bits from the current shared bytes, so the stored array
                // holds this field plus its neighbours.
                ToRaw(_value, raw, 0);
                _sharedAddress.Value = raw;
            }
        }

        private void SharedAddress_ValueChanged(object sender, EventArgs e)
        {
            // Converts from offset 0; a bit field takes only its own bits from the shared bytes.
            SetValue((decimal)ToEngineering(_sharedAddress.Value, 0), false);
        }

        private void ArrayData_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // Only a table compare is refreshed here; a scalar compare is refreshed by SetValue.
            if (_comparedArray != null)
                UpdateCompareStatus(false);
        }

        /// <summary>
        /// Recomputes the status; it is reported on every compare value set, else only on change.
        /// </summary>
        private void UpdateCompareStatus(bool fromCompareValueSet)
        {
            CalCompareStatus status;
            if (_comparedArray == null)
            {
                status = Math.Round(_value, Scale) == Math.Round(_comparedValue, Scale) ? CalCompareStatus.Same : CalCompareStatus.Different;
            }
            else
            {
                int differences = 0;
                decimal current = 0;
                decimal compared = 0;
                for (int r = 0; r < _arrayData.Rows.Count; r++)
                {
                    for (int c = 0; c < _arrayData.Columns.Count; c++)
                    {
                        // Missing cells count as differences too.
                        if (GetArrayItemCompareStatus(r, c, ref current, ref compared) != CalCompareStatus.Same)
                            differences++;
                    }
                }
                _arrayDifferenceCount = differences;
                status = differences == 0 ? CalCompareStatus.Same : CalCompareStatus.Different;
            }
            // A value change reports only a real change of status; a compare value set always
            // reports.
            if (fromCompareValueSet || status != _compareStatus)
            {
                _compareStatus = status;
                OnCompareStatusChanged(new ParameterCompareStatusEventArgs(status, fromCompareValueSet));
            }
        }

        private void OnCompareStatusChanged(ParameterCompareStatusEventArgs e)
        {
            if (!SuppressCompareStatusChangedEvent && CompareStatusChanged != null)
                CompareStatusChanged(this, e);
        }

        private void OnComparedValueChanged()
        {
            if (ComparedValueChanged != null)
                ComparedValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The element at offset as an integer, its bytes taken in the parameter's byte order.
        /// </summary>
        private ulong ReadRaw(byte[] raw, int offset)
        {
            ulong rawValue = 0;
            for (int i = 0; i < _elementSize; i++)
            {
                // MSB takes bytes in order, LSB in reverse: {0x12, 0x34} gives 0x1234 (4660) or
                // 0x3412 (13330).
                rawValue = (rawValue << 8) | raw[_byteOrder == ByteOrder.LSB ? offset + _elementSize - 1 - i : offset + i];
            }
            return rawValue;
        }

        private int MaskShift
        {
            get
            {
                int shift = 0;
                // The mask must be nonzero, which every caller checks; e.g. 0x30 gives 4.
                while (((_bitMask >> shift) & 1) == 0)
                    shift++;
                return shift;
            }
        }

        private double ToEngineering(byte[] raw, int offset)
        {
            ulong rawValue = ReadRaw(raw, offset);
            double x;
            if (_bitMask != 0)
            {
                // E.g. mask 0x30 and raw 0xB7: 0xB7 & 0x30 = 0x30, shifted right by 4 gives 3.
                x = (rawValue & _bitMask) >> MaskShift;
            }
            else if (_signed)
            {
                // Sign extension: a 1-byte 0xFE is shifted up 56 bits and arithmetically back
                // down, giving −2.
                int spareBits = 64 - 8 * _elementSize;
                x = ((long)(rawValue << spareBits)) >> spareBits;
            }
            else
            {
                x = rawValue;
            }
            // x is passed with the formula to ExpressionEvaluator.Evaluate, which gives the
            // result.
            return ExpressionEvaluator.Evaluate(_formula, x);
        }

        /// <summary>
        /// Writes the raw element for an engineering value at offset, limited to what the element
        /// can hold. A bit-masked field keeps the other bits last known at its address.
        /// </summary>
        private void ToRaw(decimal value, byte[] raw, int offset)
        {
            // The inverse is rounded to a whole raw count; Math.Round on a double rounds halves to
            // even.
            double x = Math.Round(ExpressionEvaluator.Inverse(_formula, (double)value));
            ulong rawValue;
            if (_bitMask != 0)
            {
                int shift = MaskShift;
                // The field is clamped to 0 through mask >> shift; e.g. mask 0x30 allows 0..3, so
                // x = 5 becomes 3, giving 0x30.
                rawValue = (((ulong)Math.Max(0, Math.Min(_bitMask >> shift, x))) << shift) & _bitMask;
                byte[] known = _sharedAddress.Value;
                // Without known bytes covering this element, the bits outside the mask stay zero.
                if (known != null && known.Length >= offset + _elementSize)
                {
                    // E.g. known 0xB7, mask 0x30, x = 1: 0x10 | (0xB7 & 0xCF) = 0x97.
                    rawValue |= ReadRaw(known, offset) & ~_bitMask;
                }
            }
            else
            {
                int bits = 8 * _elementSize;
                // E.g. one byte gives −128..127 signed, 0..255 unsigned.
                double min = _signed ? -Math.Pow(2, bits - 1) : 0;
                double max = _signed ? Math.Pow(2, bits - 1) - 1 : Math.Pow(2, bits) - 1;
                x = Math.Max(min, Math.Min(max, x));
                // A negative value becomes two's complement through long, and only the low
                // elementSize bytes are kept; −2 in one byte is 0xFE.
                rawValue = x < 0 ? (ulong)(long)x : (ulong)x;
            }
            for (int i = 0; i < _elementSize; i++)
            {
                // Byte i of rawValue (least significant first) goes to offset + i for LSB and from
                // the end backwards for MSB, mirroring ReadRaw.
                raw[_byteOrder == ByteOrder.LSB ? offset + i : offset + _elementSize - 1 - i] = (byte)(rawValue >> (8 * i));
            }
        }

        #endregion Private Methods
    }
}
