/*
 * Holds an integer property value with a default and optional lower and upper bounds, where -32767
 * (EMPTY) marks any of them as not set. The setters check a new value against whichever bounds are
 * set before storing it, and throw OutOfBoundsException carrying the old value. A change of Value
 * raises AfterValueChanged with the previous int widened to double. WriteXml appends Value,
 * LowerBound, UpperBound and DefaultValue after the base Property elements, and writes Not Set for
 * any that equal EMPTY.
 */
using BelneLia.Hydraulics.AHResources;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;

namespace BelneLia.Hydraulics.Data
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F6279820-8897-4E01-93C1-FA6499C22687")]
    public class IntegerProperty : Property, IIntegerProperty, System.Xml.Serialization.IXmlSerializable
    {

        /// <summary>
        /// Every field starts as EMPTY, so no bound is enforced until LBound or UBound is set.
        /// </summary>
        public IntegerProperty() : base(PropertyType.Integer)
        {
            _value = EMPTY;
            _defaultValue = EMPTY;
            _type = PropertyType.Integer;
            _lBound = EMPTY;
            _uBound = EMPTY;
        }
        /// <summary>
        /// The bounds are doubles, so the int value is widened before it is compared: with LowBound
        /// 0.5, a Value of 0 throws while 1 passes. The exceptions here carry no old value.
        /// </summary>
        public IntegerProperty(int Value, int DefaultValue, double LowBound, double UpperBound) : base(PropertyType.Integer)
        {
            _value = Value;
            _defaultValue = DefaultValue;
            _type = PropertyType.Integer;
            _lBound = LowBound;
            _uBound = UpperBound;

            // Each bound is checked only when set, and a value equal to EMPTY is unset, as in the
            // Value setter, so it is not checked.
            if (_lBound != EMPTY && _value != EMPTY)
            {
                if (_value < _lBound)
                {
                    throw new OutOfBoundsException("Value is less than the low bound.");
                }
            }

            if (_uBound != EMPTY)
            {
                if (_value > _uBound)
                {
                    throw new OutOfBoundsException("Value is higher than the upper bound.");
                }
            }

            // The default must lie within any set bound, with no exception made for EMPTY, so a
            // DefaultValue of -32767 with a LowBound of 0 throws.
            if (_lBound != EMPTY)
            {
                if (_defaultValue < _lBound)
                {
                    throw new OutOfBoundsException("Deafult value is less than the low bound.");
                }
            }

            if (_uBound != EMPTY)
            {
                if (_defaultValue > _uBound)
                {
                    throw new OutOfBoundsException("Default value is higher than the upper bound.");
                }
            }

        }

        /// <summary>
        /// No bounds are set, so neither the value nor the default is checked.
        /// </summary>
        public IntegerProperty(int Value, int DefaultValue) : base(PropertyType.Integer)
        {
            _value = Value;
            _defaultValue = DefaultValue;
            _type = PropertyType.Integer;
            _lBound = EMPTY;
            _uBound = EMPTY;
        }

        /// <summary>
        /// The default starts as EMPTY and is written to XML as Not Set.
        /// </summary>
        public IntegerProperty(int Value) : base(PropertyType.Integer)
        {
            _value = Value;
            _defaultValue = EMPTY;
            _type = PropertyType.Integer;
            _lBound = EMPTY;
            _uBound = EMPTY;
        }

        public int DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                int oldvalue = _defaultValue;
                // The new default is checked before it is stored, so after an exception the old
                // one stays in place and is also carried in the exception.
                if (_lBound != EMPTY)
                {
                    if (value < _lBound)
                    {
                        throw new OutOfBoundsException(AHResources.Resources.DefaultValueTooLow, oldvalue);
                    }
                }
                if (_uBound != EMPTY)
                {
                    if (value > _uBound)
                    {
                        throw new OutOfBoundsException(AHResources.Resources.DefaultValueTooHigh, oldvalue);
                    }
                }
                _defaultValue = value;

            }
        }

        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                int oldvalue = _value;
                // Assigning EMPTY clears the value: State becomes None, the bound checks are
                // skipped, and EMPTY is still stored and can raise the event.
                if (value == EMPTY)
                {
                    State = ValueState.None;
                }
                else
                {
                    // With LBound 0 and UBound 10, setting 12 throws ValueTooHigh carrying the old
                    // value, and neither _value nor State changes.
                    if (_lBound != EMPTY)
                    {
                        if (value < _lBound)
                        {
                            throw new OutOfBoundsException(Resources.ValueTooLow, oldvalue);
                        }
                    }
                    if (_uBound != EMPTY)
                    {
                        if (value > _uBound)
                        {
                            throw new OutOfBoundsException(Resources.ValueTooHigh, oldvalue);
                        }
                    }
                }
                _value = value;
                // Reassigning the same number raises no event.
                if (oldvalue != _value)
                {
                    AfterValueChanged?.Invoke(this, oldvalue);
                }
            }
        }


        /// <summary>
        /// Setting a bound checks it only against the other bound, so tightening it leaves a
        /// current Value or DefaultValue that now falls outside the range in place.
        /// </summary>
        public double LBound
        {
            get
            {
                return _lBound;
            }
            set
            {
                double oldvalue = _lBound;
                // The new bound is compared before it is stored, so after an exception the old
                // one remains in place.
                if (_uBound != EMPTY)
                {
                    if (value > _uBound)
                    {
                        throw new OutOfBoundsException(Resources.LowerBoundGTUpperBound, oldvalue);
                    }
                }
                _lBound = value;

            }
        }

        public double UBound
        {
            get
            {
                return _uBound;
            }
            set
            {
                double oldvalue = _uBound;
                // Same order as LBound: a rejected upper bound is not stored.
                if (_lBound != EMPTY)
                {
                    if (value < _lBound)
                    {
                        throw new OutOfBoundsException(Resources.UpperBoundLTLowerBound, oldvalue);
                    }
                }
                _uBound = value;
            }
        }


        private int _value;
        private int _defaultValue;
        private PropertyType _type;
        private double _lBound;
        private double _uBound;

        /// <summary>
        /// Marker for an unset value, default or bound; against the double bounds it compares as
        /// -32767.0.
        /// </summary>
        public static readonly int EMPTY = -32767;
        public event ValueChangeHandler AfterValueChanged;

        public void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            if (_value == EMPTY)
            {
                writer.WriteElementString("Value", "Not Set");
            }
            else
            {
                writer.WriteElementString("Value", _value.ToString());
            }

            if (_lBound == EMPTY)
            {
                writer.WriteElementString("LowerBound", "Not Set");
            }
            else
            {
                // Bounds are written in the invariant culture, so 2.5 is always written 2.5. Value
                // and DefaultValue use plain int formatting.
                writer.WriteElementString("LowerBound", _lBound.ToString(CultureInfo.InvariantCulture));
            }

            if (_uBound == EMPTY)
            {
                writer.WriteElementString("UpperBound", "Not Set");
            }
            else
            {
                writer.WriteElementString("UpperBound", _uBound.ToString(CultureInfo.InvariantCulture));
            }

            if (_defaultValue == EMPTY)
            {
                writer.WriteElementString("DefaultValue", "Not Set");
            }
            else
            {
                writer.WriteElementString("DefaultValue", _defaultValue.ToString());
            }
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml(XmlReader reader)
        {

        }
    }

}
