/*
 * Holds a true/false property value with a separate default, raises AfterValueChanged when the
 * value actually changes, and writes itself to XML after the shared Property elements. The value
 * and the default both start false unless a constructor is given them.
 */
using BelneLia.Hydraulics.AHResources;
using System;
using System.Runtime.InteropServices;
using System.Xml;

namespace BelneLia.Hydraulics.Data
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7479B535-D06B-4485-A308-A54BD031E5E7")]
    public class BooleanProperty : Property, IBooleanProperty, System.Xml.Serialization.IXmlSerializable
    {
        private bool _value;
        private bool _defaultValue;

        public static readonly int EMPTY = -32767;

        public BooleanProperty() : base(PropertyType.Boolean)
        {
            _value = false;
            _defaultValue = false;
        }
        public BooleanProperty(bool Value, bool DefaultValue) : base(PropertyType.Boolean)
        {
            _value = Value;
            _defaultValue = DefaultValue;
        }
        public BooleanProperty(bool Value) : base(PropertyType.Boolean)
        {
            _value = Value;
            _defaultValue = false;
        }
        public bool DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                _defaultValue = value;
            }
        }
        public bool Value
        {
            get
            {
                return _value;
            }
            set
            {
                bool oldvalue = _value;
                _value = value;
                // The event fires only when the stored value differs. Because ValueChangeHandler
                // takes a double, the old value is reported as 1 for true and 0 for false.
                if (oldvalue != _value)
                {
                    AfterValueChanged?.Invoke(this, Convert.ToDouble(oldvalue));
                }
            }
        }
        public event ValueChangeHandler AfterValueChanged;

        public void WriteXml(XmlWriter writer)
        {
            // The base Description, Category and ValueState elements come first, then Value as
            // bool.ToString, which gives True or False.
            base.WriteXml(writer);

            writer.WriteElementString("Value", _value.ToString());

        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return (null);
        }
        public void ReadXml(XmlReader reader)
        {

        }
    }
}
