using System;
using System.Collections;
using System.ComponentModel;

// Class PropertySorter
// 
// Derived from ExpandableObjectConverter, this class
// provides a method for sorting the properties as
// they are displayed by PropertyGrid.
//

namespace ALRINO.Scheduler
{
	public class PropertySorter : ExpandableObjectConverter
	{
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			//get the desired list of properties (in random order)
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);

			//create an array list to hold that list (so we can sort it)
			ArrayList orderedProperties = new ArrayList();

			//sort by "Order" attribute
			foreach (PropertyDescriptor pd in pdc)
			{
                Attribute attr = pd.Attributes[typeof(PropertyOrderAttribute)];
                if (attr != null)
                {
                    PropertyOrderAttribute poa = (PropertyOrderAttribute)attr;
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, poa.Order));
                }
                else
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, 0));
			}

			orderedProperties.Sort();

			//make a new list with the sorted names
			ArrayList propertyNames = new ArrayList();
			foreach (PropertyOrderPair pop in orderedProperties)
			{
				propertyNames.Add(pop.Name);
			}

			return pdc.Sort((string[])propertyNames.ToArray(typeof(string)));
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyOrderAttribute : Attribute
	{
		private int _order;

		public PropertyOrderAttribute(int order)
		{
			_order = order;
		}

		public int Order
		{
			get { return _order; }
		}
	}

	public class PropertyOrderPair : IComparable
	{
		private int _order;
		private string _name;

		public string Name
		{
			get { return _name; }
		}

		public PropertyOrderPair(string name, int order)
		{
			_order = order;
			_name = name;
		}

		public int CompareTo(object obj)
		{
			int otherOrder = ((PropertyOrderPair)obj)._order;
			if (otherOrder == _order)
			{ 	
				//if they are the same, compare names
				string otherName = ((PropertyOrderPair)obj)._name;
				return string.Compare(_name, otherName);
			}
			else
			{
				//otherwise compare the order values
				if (otherOrder > _order)
					return -1;
				else
					return 1;
			}
		}
	}
}
