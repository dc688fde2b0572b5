/*
 * Holds a floating-point property value with a default and optional lower and upper bounds, where
 * -32767.0 (EMPTY) marks any of them as not set. The setters check a new value against whichever
 * bounds are set and throw OutOfBoundsException with the previous value before storing anything.
 * The Value setter raises AfterValueChanged only when the stored number changes. WriteXml appends
 * Value, LowerBound, UpperBound and DefaultValue in the invariant culture after the base Property
 * elements, and writes Not Set for any that equal EMPTY.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using BelneLia.Hydraulics.AHResources;

namespace BelneLia.Hydraulics.Data
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("D82C9EE8-AB53-48BA-A7A0-827A18D9A60E")]
    public class RealProperty : Property, IRealProperty, System.Xml.Serialization.IXmlSerializable
    {
        /// <summary>
        /// All four fields use EMPTY as the unset marker, compared by exact double equality.
        /// </summary>
        private double _lBound;
        private double _uBound;
        private double _value;
        private double _defaultValue;

        public event ValueChangeHandler AfterValueChanged;

        /// <summary>
        /// Every field starts unset, so no bound is enforced.
        /// </summary>
        public RealProperty() : base(PropertyType.Real)
        {
            _value = EMPTY;
            _defaultValue = EMPTY;
            _lBound = EMPTY;
            _uBound = EMPTY;
        }

        /// <summary>
        /// With bounds 0 and 100, a Value of 150 throws ValueTooHigh. Unlike the setters, this
        /// constructor's exceptions carry no old value.
        /// </summary>
        public RealProperty(double Value, double DefaultValue, double LowBound, double UpperBound)
            : base(PropertyType.Real)
        {
            _value = Value;
            _defaultValue = DefaultValue;
            _lBound = LowBound;
            _uBound = UpperBound;

            // A bound is ignored while it equals EMPTY, so a range starting at exactly -32767
            // cannot be enforced. A value equal to EMPTY is unset and is not checked.
            if (_lBound != EMPTY && _value != EMPTY)
            {
                if (_value < _lBound)
                {
                    throw new OutOfBoundsException(AHResources.Resources.ValueTooLow);
                }
            }

            if (_uBound != EMPTY)
            {
                if (_value > _uBound)
                {
                    throw new OutOfBoundsException(AHResources.Resources.ValueTooHigh);
                }
            }

            // The default is checked against any set bound even when it equals EMPTY, so a low
            // bound above -32767 needs an explicit default inside the range.
            if (_lBound != EMPTY)
            {
                if (_defaultValue < _lBound)
                {
                    throw new OutOfBoundsException(AHResources.Resources.DefaultValueTooLow);
                }
            }

            if (_uBound != EMPTY)
            {
                if (_defaultValue > _uBound)
                {
                    throw new OutOfBoundsException(AHResources.Resources.DefaultValueTooHigh);
                }
            }

        }

        /// <summary>
        /// No bounds are set, so neither argument is checked.
        /// </summary>
        public RealProperty(double Value, double DefaultValue) : base(PropertyType.Real)
        {
            _value = Value;
            _defaultValue = DefaultValue;
            _lBound = EMPTY;
            _uBound = EMPTY;
        }

        /// <summary>
        /// The default starts unset and is written as Not Set.
        /// </summary>
        public RealProperty(double Value) : base(PropertyType.Real)
        {
            _value = Value;
            _defaultValue = EMPTY;
            _lBound = EMPTY;
            _uBound = EMPTY;
        }
        public double DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                double oldvalue = _defaultValue;
                // The new default is checked before it is stored, so an out-of-range default
                // leaves the old one in place.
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

        /// <summary>
        /// A new bound is checked only against the other bound, not against the current Value or
        /// DefaultValue.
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
                // While UBound is unset, any low bound is accepted. With UBound 10, setting LBound
                // to 11 throws and the old low bound stays in place.
                if (_uBound != EMPTY)
                {
                    if (value > _uBound)
                    {
                        throw new OutOfBoundsException(AHResources.Resources.LowerBoundGTUpperBound, oldvalue);
                    }
                }
                _lBound = value;
            }
        }


        /// <summary>
        /// Mirrors LBound: with LBound 2, setting UBound to 1 throws UpperBoundLTLowerBound and the
        /// old upper bound is kept.
        /// </summary>
        public double UBound
        {
            get
            {
                return _uBound;
            }
            set
            {
                double oldvalue = _uBound;
                if (_lBound != EMPTY)
                {
                    if (value < _lBound)
                    {
                        throw new OutOfBoundsException(AHResources.Resources.UpperBoundLTLowerBound, oldvalue);
                    }
                }
                _uBound = value;
            }
        }

        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                double oldvalue = _value;
                // Assigning EMPTY sets State to None and skips the bound checks, and the marker is
                // still stored.
                if (value == EMPTY)
                {
                    State = ValueState.None;
                }
                else
                {
                    // With LBound 0, setting -0.5 throws ValueTooLow carrying the old value, and
                    // _value stays unchanged.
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
                // The comparison is exact, so reassigning the same number raises no event.
                if (oldvalue != _value)
                {
                    AfterValueChanged?.Invoke(this, oldvalue);
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            if (_value == EMPTY)
            {
                writer.WriteElementString("Value", "Not Set");
            }
            else
            {
                // Doubles are written in the invariant culture, so the decimal separator is always
                // a point, for example 1.5, whatever the machine.
                writer.WriteElementString("Value", _value.ToString(CultureInfo.InvariantCulture));
            }

            if (_lBound == EMPTY)
            {
                writer.WriteElementString("LowerBound", "Not Set");
            }
            else
            {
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
                writer.WriteElementString("DefaultValue", _defaultValue.ToString(CultureInfo.InvariantCulture));
            }
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml(XmlReader reader)
        {

        }
        /// <summary>
        /// A real value of exactly -32767 is treated as unset everywhere in this class.
        /// </summary>
        public static readonly double EMPTY = -32767d;
    }
}
