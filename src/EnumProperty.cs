using BelneLia.Hydraulics.AHResources;
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml;

namespace BelneLia.Hydraulics.Data
{
    /// <summary>
    /// Holds an integer that must be one of the keys in its EnumValues list.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("68D2D753-CBE4-4658-917A-08FF782674B4")]
    public class EnumProperty : Property, IEnumProperty, System.Xml.Serialization.IXmlSerializable
    {
        private EnumValues _enumValues;
        private int _defaultValue;
        private int _value;

        public event ValueChangeHandler AfterValueChanged;

        /// <summary>
        /// Constructs an enumerated property with no value and no enumerated values.
        /// </summary>
        /// <remarks>
        /// Set the EnumList as well as the value before using this property value object.
        /// </remarks>
        public EnumProperty() : base(PropertyType.Enumeration)
        {
            // EMPTY here is 32767, not the -32767 used by the integer and real properties.
            _value = EMPTY;
            _defaultValue = EMPTY;
            _enumValues = new EnumValues();
        }
        /// <summary>
        /// Constructs an enumerated property given a collection for enumerated names and values.
        /// </summary>
        /// <param name="enumValues">The list of enumerated values</param>
        /// <param name="Value">The current value for this enum property.</param>
        /// <remarks>
        /// The numeric value, Value, must be on the list of enumerated values or an exception will be raised.
        /// </remarks>
        public EnumProperty(EnumValues enumValues, int Value) : base(PropertyType.Enumeration)
        {
            // The list is stored by reference, so later changes to the caller's EnumValues change
            // which values this property accepts.
            _enumValues = enumValues;
            _defaultValue = EMPTY;
            // A null enumValues throws NullReferenceException here rather than
            // OutOfBoundsException.
            if (enumValues.Contains(Value))
            {
                _value = Value;
            }
            else
            {
                throw new OutOfBoundsException(AHResources.Resources.ValueOutOfBoundsEnum);
            }
        }
        /// <summary>
        /// Constructs an enumerated property given a current value, default value, and list of values.
        /// </summary>
        /// <param name="enumValues">The collection of enumerated names and values.</param>
        /// <param name="Value">The current value for the property</param>
        /// <param name="DefaultValue">The default value for the property. </param>
        /// <remarks>
        /// The current value and the default value must both exist on the enumerated list otherwise 
        /// an OutOfBoundsException will be raised.
        /// </remarks>
        public EnumProperty(EnumValues enumValues, int Value, int DefaultValue) : base(PropertyType.Enumeration)
        {
            _enumValues = enumValues;
            if (enumValues.Contains(Value))
            {
                _value = Value;
            }
            else
            {
                throw new OutOfBoundsException(AHResources.Resources.ValueOutOfBoundsEnum);
            }

            // Value is checked first, so when both are off the list the error names the current
            // value.
            if (enumValues.Contains(DefaultValue))
            {
                _defaultValue = DefaultValue;
            }
            else
            {
                throw new OutOfBoundsException(AHResources.Resources.DefaultValueOutOfBoundsEnum);
            }
        }

        /// <summary>
        /// Gets or sets the value of this property.
        /// </summary>
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                int oldvalue = _value;
                // The value is checked before it is stored, so a rejected value never replaces the
                // current one.
                if (_enumValues.Contains(value))
                {
                    _value = value;
                    // Handlers run only on a real change; setting the same key again raises no
                    // event.
                    if (oldvalue != _value)
                    {
                        AfterValueChanged?.Invoke(this, oldvalue);
                    }
                }
                else
                {
                    throw new OutOfBoundsException(AHResources.Resources.ValueOutOfBoundsEnum, oldvalue);
                }
            }
        }
        /// <summary>
        /// Gets or sets the Default value for this property
        /// </summary>
        public int DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                int oldvalue = _defaultValue;
                // Unlike Value, a change of default raises no AfterValueChanged event.
                if (_enumValues.Contains(value))
                {
                    _defaultValue = value;
                }
                else
                {
                    throw new OutOfBoundsException(AHResources.Resources.DefaultValueOutOfBoundsEnum, oldvalue);
                }
            }
        }

        /// <summary>
        /// Provides a list of enumurated names and values.
        /// </summary>
        public EnumValues EnumList
        {
            get
            {
                return _enumValues;
            }
            set
            {
                // Value and DefaultValue are not checked against the new list, so either may no
                // longer be on it.
                _enumValues = value;
            }
        }
        /// <summary>
        /// Give the index, returns the enumerated name.
        /// </summary>
        /// <param name="Index">The index number of the enumerated value to lookup.</param>
        /// <returns>The enumerated name for the given Index.</returns>
        /// <remarks>
        /// This method raises an <see cref="IndexOutOfRangeException"/> if no enumerated name exists for
        /// the index given.
        /// </remarks>
        public string EnumName(int Index)
        {
            string Name = null;
            // Index is a key, not a position; EnumNameAt and EnumValueAt work by position.
            if (_enumValues.Contains(Index))
            {
                Name = _enumValues[Index];
            }
            else
            {
                throw new IndexOutOfRangeException();
            }
            return Name;
        }
        /// <summary>
        /// Tells you the enumerated name given the position in an enumeration.
        /// </summary>
        /// <param name="position">The offset in the enumeratio of the name you want.</param>
        /// <returns>The enumerated Name</returns>
        public string EnumNameAt(uint position)
        {
            string name = null;
            uint count = 0;
            // Position is counted in the dictionary's enumeration order, which need not follow key
            // or insertion order.
            if (position < _enumValues.Count)
            {
                foreach (DictionaryEntry entry in _enumValues)
                {
                    if (count == position)
                    {
                        name = (string)entry.Value;
                        break;
                    }
                    count++;
                }
            }
            else
            {
                throw new IndexOutOfRangeException();
            }
            return name;
        }
        /// <summary>
        /// Gives you the enumerated value at a certain position in the enumeration.
        /// </summary>
        /// <param name="position">The offset in the enumeration.</param>
        /// <returns>The enumerated value</returns>
        public int EnumValueAt(uint position)
        {
            int value = 0;
            uint count = 0;
            if (position < _enumValues.Count)
            {
                foreach (DictionaryEntry entry in _enumValues)
                {
                    if (count == position)
                    {
                        value = (int)entry.Key;
                        break;
                    }
                    count++;
                }
            }
            else
            {
                throw new IndexOutOfRangeException();
            }
            return value;
        }

        /// <summary>
        /// Gets the number of enumerated values.
        /// </summary>
        public int Count
        {
            get
            {
                // Returns 0 when EnumList has been set to null; the other members would throw in
                // that case.
                if (_enumValues == null)
                {
                    return 0;
                }
                else
                {
                    return _enumValues.Count;
                }
            }
        }
        /// <summary>
        /// Returns the offset in the enumurated list that you must get to if you want the current value of this property.
        /// </summary>
        public int ValueOffset()
        {
            // Returns -1 when the current value, such as EMPTY, is not a key on the list.
            int offset = 0;
            foreach (DictionaryEntry entry in _enumValues)
            {
                if ((int)entry.Key == _value)
                {
                    return offset;
                }
                offset++;
            }
            return -1;
        }

        /// <summary>
        /// Marks an enum value or default that has not been set.
        /// </summary>
        public static readonly int EMPTY = 32767;

        public void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            EnumList.WriteXml(writer);
            if (_value == EMPTY)
            {
                // The element name is spelt "SelecetedOption" in the output.
                writer.WriteElementString("SelecetedOption", "Not Set");
            }
            else
            {
                writer.WriteElementString("SelecetedOption", _value.ToString());
            }

            if (_defaultValue == EMPTY)
            {
                writer.WriteElementString("DefaultOption", "Not Set");
            }
            else
            {
                writer.WriteElementString("DefaultOption", _defaultValue.ToString());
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
    /// <summary>
    /// Maps enum integer keys to display names; each key can appear once, since Add on an existing
    /// key throws.
    /// </summary>
    [Guid("BE0DD9F1-818C-4849-8A88-A743B1BC7C8C")]
    public class EnumValues : DictionaryBase, System.Xml.Serialization.IXmlSerializable
    {

        public string this[int key]
        {
            get
            {
                return (string)Dictionary[key];
            }
            set
            {
                Dictionary[key] = value;
            }
        }
        public void Add(int EnumValue, string EnumName)
        {
            Dictionary.Add(EnumValue, EnumName);
        }

        public bool Contains(int key)
        {
            return Dictionary.Contains(key);
        }

        public ICollection Keys
        {
            get
            {
                return Dictionary.Keys;
            }
        }

        public void WriteXml(XmlWriter writer)
        {

            writer.WriteStartElement("OptionList");
            foreach (DictionaryEntry entry in this.Dictionary)
            {
                // Each option is written as an element named "Option_" plus its key, for example
                // key 3 gives <Option_3>.
                writer.WriteElementString("Option_" + entry.Key.ToString(), entry.Value.ToString());
            }
            writer.WriteEndElement();
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml(XmlReader reader)
        {
            // Reads past the wrapper element first, then expects an OptionList element inside it;
            // both end elements are read at the end.
            reader.ReadStartElement();
            reader.MoveToContent();
            // An empty list is written as <OptionList />, which has no end element of its own.
            bool emptyList = reader.IsEmptyElement;
            reader.ReadStartElement("OptionList");
            reader.MoveToContent();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Takes the key back out of the element name, so "Option_3" gives 3; int.Parse
                    // throws if the rest is not a number.
                    string strKey = reader.LocalName.Substring("Option_".Length);
                    // Uses the indexer rather than Add, so a repeated key keeps the last name read
                    // instead of throwing.
                    Dictionary[int.Parse(strKey)] = reader.ReadElementString();
                }
                else
                {
                    reader.Skip();
                }

                reader.MoveToContent();
            }
            if (!emptyList)
            {
                reader.ReadEndElement();
            }
            reader.ReadEndElement();
        }


    }
}
