/*
 * Holds a text property value and its default, and writes Value after the base Property elements.
 * Unlike the numeric kinds, it has no bounds, and its setters store whatever they are given.
 */
using BelneLia.Hydraulics.AHResources;
using System;
using System.Runtime.InteropServices;
using System.Xml;

namespace BelneLia.Hydraulics.Data
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("17E82F14-883A-4FFF-BF4F-F61392B7388B")]
    public class StringProperty : Property, IStringProperty, System.Xml.Serialization.IXmlSerializable
    {
        private string _value;
        private string _defaultValue;

        public static readonly string EMPTY = "";
        public StringProperty() : base(PropertyType.String)
        {
            _value = EMPTY;
            _defaultValue = EMPTY;
        }
        /// <summary>
        /// Neither argument is checked, and a null is stored as given.
        /// </summary>
        public StringProperty(string Value, string DefaultValue) : base(PropertyType.String)
        {
            _value = Value;
            _defaultValue = DefaultValue;
        }
        public StringProperty(string Value) : base(PropertyType.String)
        {
            _value = Value;
            _defaultValue = StringProperty.EMPTY;
        }
        public string DefaultValue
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
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public event ValueChangeHandler AfterValueChanged;

        public void WriteXml(XmlWriter writer)
        {
            // The base elements come first, then Value as element text.
            base.WriteXml(writer);
            writer.WriteElementString("Value", _value);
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
