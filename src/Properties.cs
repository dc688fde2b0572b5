/*
 * Holds a COM-visible, typed list of Property objects on top of CollectionBase: items are
 * appended, read by index through accessors that differ on a bad index, and walked by a nested
 * enumerator that reads through the collection's own indexer.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace BelneLia.Hydraulics.Data
{
	[Guid("BC617A3B-364B-4BF9-BADE-B5B5C5AEBB2B"),ClassInterface(ClassInterfaceType.None)]
	public class Properties : CollectionBase, IEnumerable, IProperties
	{
		public Properties()
		{
		}
		public PropertyEnumerator GetEnumerator() 
		{
			return new PropertyEnumerator(this);
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return new PropertyEnumerator(this);
		}
		public void Add(Property TheProperty) 
		{
			this.List.Add(TheProperty);
		}
		public void Remove(int Index) 
		{
			if (Index > Count - 1 || Index < 0)
			{
				throw new IndexOutOfRangeException();
			}
			
			List.RemoveAt(Index);
		}
		public static Properties operator+(Properties LHS, Properties RHS)
		{
			// Temp refers to LHS itself, so LHS is extended in place and returned; no new
			// collection is made. RHS's count is taken first, so LHS + LHS ends.
			Properties Temp = LHS;
			for(int Index = 0, RHSCount = RHS.Count; Index < RHSCount; Index ++)
			{
				Temp.Add(RHS[Index]);
			}
			return Temp;
		}
		public int ObjectCount
		{
			get
			{
				return List.Count;
			}
		}
		/// <summary>
		/// Returns null rather than throwing when the index is out of range; index 3 of a two-item
		/// list gives null.
		/// </summary>
		public Property GetItem(int Index)
		{
			if (Index < 0 || Index >= List.Count) return null;
			return (Property)List[Index];
		}
		/// <summary>
		/// Sets the ref argument to null for an out-of-range index instead of throwing.
		/// </summary>
		public void GetIDispatch(int Index, [MarshalAs(UnmanagedType.IDispatch)] ref object o)
		{
			if (Index < 0 || Index >= List.Count)
				o = null;
			else
				o = List[Index];
		}
		public object GetObject(int Index)
		{
			if (Index < 0 || Index >= List.Count)
				return  null;
			else
				return (Property)List[Index];
		}
		/// <summary>
		/// Read-only; unlike GetItem and GetObject, an out-of-range index throws.
		/// </summary>
		public Property this[int Index]  // Indexer declaration
		{
			get
			{
				if (Index < 0 || Index >= List.Count)
				{
					throw new IndexOutOfRangeException();
				}  
				else 
					return (Property)List[Index];
			}
		}


		[System.Runtime.InteropServices.Guid("8BB2A24F-7D4C-4BF2-9013-30EA2C327173")]
		public class PropertyEnumerator: IEnumerator
		{
			int _position;
			Properties _propertyCollection;
			public PropertyEnumerator(Properties PropertyCollection)
			{
				_propertyCollection = PropertyCollection;
				// Starts before the first item, so MoveNext must precede reading Current.
				_position = -1;
			}
			public bool MoveNext()
			{
				// Checks the live Count on each call; with zero items the first call returns
				// false.
				if (_position < _propertyCollection.Count - 1)
				{
					_position++;
					return true;
				}
				else
				{
					return false;
				}
			}
			
			public void Reset()
			{
				_position = -1;
			}
			
			public Property Current
			{
				get
				{
					// Read before MoveNext or after it returns false, the position is invalid and
					// the indexer throws.
					return _propertyCollection[_position];
				}
			}
			
			object IEnumerator.Current 
			{
				get 
				{
					return _propertyCollection[_position];
				}
			}
		}
	}
}
