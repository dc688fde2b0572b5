/*
 * Base class for every property kind, holding what they share: the kind, a description, dirty and
 * valid flags, a value state, a category and a free-form VarType. Subclasses call the PropertyType
 * constructor, then write their own value elements after the base WriteXml output. The XmlInclude
 * attributes list the derived types so that XmlSerializer can handle them through a Property
 * reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;

namespace BelneLia.Hydraulics.Data
{

    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F17440BA-1B84-43B0-B148-F73B7D0F3E3F")]
    [XmlInclude(typeof(RealProperty))]
    [XmlInclude(typeof(BooleanProperty))]
    [XmlInclude(typeof(IntegerProperty))]
    [XmlInclude(typeof(EnumProperty))]
    public class Property : IProperty, System.Xml.Serialization.IXmlSerializable
    {
        protected Data.PropertyType _propertyType;
        private string _description;
        private bool _isDirty;
        private bool _isValid;
        private Data.ValueState _valueState;
        private Data.PropertyCategory _category;
        private string _varType = "";
        /// <summary>
        /// Only this constructor sets State to Unknown. The typed constructor that subclasses use
        /// leaves it at None, and both constructors leave the two flags false.
        /// </summary>
        public Property()
        {
            _valueState = ValueState.Unknown;
            _isDirty = false;
            _isValid = false;
        }
        public Property(PropertyType Type)
        {
            _propertyType = Type;
        }
        public PropertyType Type
        {
            get
            {
                return (_propertyType);
            }
        }
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps IsDirty and IsValid out of attribute-driven serialization, and WriteXml
        /// does not write them either.
        /// </summary>
        [XmlIgnore]
        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }
            set
            {
                _isDirty = value;
            }
        }

        [XmlIgnore]
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
            }
        }
        public Data.ValueState State
        {
            get
            {
                return _valueState;
            }
            set
            {
                _valueState = value;
            }
        }

        public string VarType
        {
            get
            {
                return _varType;
            }
            set
            {
                _varType = value;
            }
        }
        public PropertyCategory Category
        {
            get
            {
                return _category;
            }
            set
            {
                _category = value;
            }
        }

        /// <summary>
        /// Writes bare elements with no wrapper, since the serializer writes the enclosing element.
        /// Enums are written by name, such as Standard or UserEntered. The method is not virtual,
        /// so each derived WriteXml hides it and calls it explicitly through base.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {

            writer.WriteElementString("Description", _description);
            writer.WriteElementString("Category", _category.ToString());
            writer.WriteElementString("ValueState", _valueState.ToString());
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
