/*
 * Declares the shared vocabulary of the property model: the PropertyType and ValueState enums, the
 * ValueChangeHandler event signature, and one COM-facing interface for each property kind. Each
 * kind's interface repeats Type, Description, IsValid, IsDirty and State instead of inheriting
 * IProperty, and adds Value and DefaultValue in its own type. The real and integer interfaces add
 * double bounds, and the enum interface adds lookups into its list. IProperties describes an
 * indexed collection that can also hand out an item as a COM IDispatch pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace BelneLia.Hydraulics.Data
{
    /// <summary>
    /// Each Property subclass passes its own member to the base constructor, and Type reports it
    /// back.
    /// </summary>
    [Guid("F7308937-7BF0-4E88-BB3D-C9598E7A4FB0")]
    public enum PropertyType
    {
        Enumeration,
        Real,
        Integer,
        Boolean,
        String
    }
    /// <summary>
    /// None is the first member, so it is the value an unassigned field of this type holds. The
    /// Integer and Real Value setters set None when given EMPTY, and Property's parameterless
    /// constructor uses Unknown.
    /// </summary>
    [Guid("73D83530-D299-4EE5-86CB-85C1F7E004D6")]
    public enum ValueState
    {
        None,
        Unknown,
        Error,
        Calculated,
        UserEntered,
        DefaultValue
    }
    /// <summary>
    /// Old values travel as a double: int values widen exactly and bool values arrive as 0 or 1.
    /// </summary>
    [Guid("9802BE49-7F9E-414F-BEE1-D9328D23A65F")]
    public delegate void ValueChangeHandler(object Sender, double OldValue);
    [Guid("E8D3C886-BF5E-467B-B43C-49FEC06CDE2D")]
    public interface IProperty
    {
        PropertyType Type
        {
            get;
        }
        string Description
        {
            get;
            set;
        }
        bool IsValid
        {
            get;
            set;
        }
        bool IsDirty
        {
            get;
            set;
        }
        Data.ValueState State
        {
            get;
            set;
        }
        Data.PropertyCategory Category
        {
            get;
            set;
        }
        /// <summary>
        /// Free-form text; Property starts it as an empty string.
        /// </summary>
        String VarType
        {
            get;
            set;
        }
    }
    [Guid("6DBDF906-9BEA-4FFC-BD7A-72F39C67375D")]
    public interface IStringProperty
    {

        PropertyType Type
        {
            get;
        }

        string Description
        {
            get;
            set;
        }
        string Value
        {
            get;
            set;
        }
        bool IsValid
        {
            get;
            set;
        }
        bool IsDirty
        {
            get;
            set;
        }
        Data.ValueState State
        {
            get;
            set;
        }
        string DefaultValue
        {
            get;
            set;
        }

    }
    [Guid("D74CC608-4802-4F95-A629-D44763821F90")]
    public interface IRealProperty
    {
        PropertyType Type
        {
            get;
        }
        string Description
        {
            get;
            set;
        }
        double Value
        {
            get;
            set;
        }
        bool IsValid
        {
            get;
            set;
        }
        bool IsDirty
        {
            get;
            set;
        }
        Data.ValueState State
        {
            get;
            set;
        }
        double DefaultValue
        {
            get;
            set;
        }
        double LBound
        {
            get;
            set;
        }
        double UBound
        {
            get;
            set;
        }
    }
    [Guid("7A9BF643-D689-4F16-B88A-A653C8A92102")]
    public interface IIntegerProperty
    {
        PropertyType Type
        {
            get;
        }
        string Description
        {
            get;
            set;
        }
        int Value
        {
            get;
            set;
        }
        bool IsValid
        {
            get;
            set;
        }
        bool IsDirty
        {
            get;
            set;
        }
        Data.ValueState State
        {
            get;
            set;
        }
        int DefaultValue
        {
            get;
            set;
        }
        /// <summary>
        /// The bounds are double even though Value is an int.
        /// </summary>
        double LBound
        {
            get;
            set;
        }
        double UBound
        {
            get;
            set;
        }
    }
    [Guid("771F10C2-3663-406C-9162-D29959D5D510")]
    public interface IBooleanProperty
    {
        PropertyType Type
        {
            get;
        }
        string Description
        {
            get;
            set;
        }
        bool Value
        {
            get;
            set;
        }
        bool IsValid
        {
            get;
            set;
        }
        bool IsDirty
        {
            get;
            set;
        }
        Data.ValueState State
        {
            get;
            set;
        }
        bool DefaultValue
        {
            get;
            set;
        }
    }
    [Guid("37AAD4E2-5D8A-4683-935C-A15663E95179")]
    public interface IEnumProperty
    {
        PropertyType Type
        {
            get;
        }
        string Description
        {
            get;
            set;
        }
        int Value
        {
            get;
            set;
        }
        bool IsValid
        {
            get;
            set;
        }
        bool IsDirty
        {
            get;
            set;
        }
        Data.ValueState State
        {
            get;
            set;
        }
        int DefaultValue
        {
            get;
            set;
        }
        Data.EnumValues EnumList
        {
            get;
            set;
        }
        /// <summary>
        /// EnumName looks an entry up by its enumerated value, while EnumValueAt and EnumNameAt
        /// take a zero-based position in the list's iteration order.
        /// </summary>
        string EnumName(int Index);
        int EnumValueAt(uint position);
        string EnumNameAt(uint position);
        int Count
        {
            get;
        }
    }
    /// <summary>
    /// Property holds Standard, the first member, until Category is set.
    /// </summary>
    [Guid("7E2CCBB8-054F-421C-89A9-26B01E8464FD")]
    public enum PropertyCategory
    {
        Standard,
        Advanced
    };

    /// <summary>
    /// A collection of Property objects addressed by Int32 index.
    /// </summary>
    [Guid("AAB39CDC-E4EB-4672-942A-C81B6E53E998")]
    public interface IProperties
    {
        void Add(Data.Property TheProperty);
        void Remove(int Index);
        Data.Property GetItem(Int32 Index);
        /// <summary>
        /// Returns the item through a ref parameter marshalled as a COM IDispatch pointer for
        /// late-bound callers.
        /// </summary>
        void GetIDispatch(Int32 Index, [MarshalAs(UnmanagedType.IDispatch)] ref Object o);
        Object GetObject(Int32 Index);
        Int32 ObjectCount { get; }
    }
}
