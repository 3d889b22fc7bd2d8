/*
 * Stores a binding's values in an object array read through constraint: under ONE, Add replaces
 * the single value and value returns it; otherwise Add appends, skipping duplicates when
 * uniqueValues is set, and value returns the array. Empty is a null array.
 */
using System;
using System.Collections.Generic;
using strange.framework.api;

namespace strange.framework.impl
{
	public class SemiBinding : ISemiBinding, IManagedList
	{
		public SemiBinding ()
		{
			constraint = BindingConstraintType.ONE;
			uniqueValues = true;
		}

		public System.Enum constraint{ get; set;}
		public bool uniqueValues{ get; set;}

		public IManagedList Add(object o)
		{
			// Under ONE or when empty, a fresh one-slot array receives o at the end, dropping any
			// earlier value.
			if (objectValue == null || constraint.Equals (BindingConstraintType.ONE))
				objectValue = new object[1];
			else
			{
				if (uniqueValues)
				{
					int count = objectValue.Length;
					for (int a = 0; a < count; ++a)
					{
						object val = objectValue [a];
						if (val.Equals(o))
						{
							return this;
						}
					}
				}
				object[] temp = objectValue;
				int length = temp.Length;
				// Grows by one: [a, b] becomes [a, b, null], then o fills the last slot.
				objectValue = new object[length + 1];
				temp.CopyTo (objectValue, 0);
			}
			objectValue [objectValue.Length - 1] = o;
			return this;
		}

		public IManagedList Add (object[] list)
		{
			foreach (object o in list)
			{
				Add (o);
			}
			return this;
		}

		public IManagedList Remove(object o)
		{
			// Passing the stored array clears it; otherwise only the first equal element is
			// removed.
			if(o.Equals(objectValue) || objectValue == null){
				objectValue = null;
				return this;
			}
			int count = objectValue.Length;
			for (int a = 0; a < count; ++a)
			{
				object val = objectValue [a];
				if (o.Equals(val))
				{
					spliceValueAt (a);
					return this;
				}
			}
			return this;
		}

		public IManagedList Remove(object[] list)
		{
			foreach (object o in list)
			{
				Remove (o);
			}
			return this;
		}

		public virtual object value
		{
			get
			{
				if (constraint.Equals (BindingConstraintType.ONE))
				{
					if(objectValue == null){
						return null;
					} else {
						return objectValue [0];
					}
				}
				else
					return objectValue;
			}
		}

		protected object[] objectValue;

		protected void spliceValueAt(int splicePos)
		{
			object[] temp = new object[objectValue.Length - 1];
			int shift = 0;
			int count = objectValue.Length;
			for (int a = 0; a < count; ++a)
			{
				// Removing index 1 from [a, b, c] copies a, skips b, shifts c down: [a, c].
				if (a == splicePos)
				{
					shift = -1;
				}
				else
				{
					temp [a + shift] = objectValue [a];
				}
			}
			if (temp.Length == 0){
				objectValue = null;
			} else {
				objectValue = temp;
			}
		}
	}
}
