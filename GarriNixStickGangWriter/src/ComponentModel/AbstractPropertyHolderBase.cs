using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GarriNix.StickGangWriter.ComponentModel
{
    /// <summary>
    /// Base of the objects edited in a PropertyGrid. Each instance keeps its own property
    /// descriptors, so a row can be shown, hidden, made read-only or renamed at run time.
    /// The rows come ordered by CategoryOrder, then PropertyOrder. A PropertyGrid sorts the
    /// categories by name, so the name of an ordered category is led by tab characters (not
    /// shown), more of them for a lower CategoryOrder.
    /// </summary>
    public abstract class AbstractPropertyHolderBase : ICustomTypeDescriptor
    {
        /// <summary>
        /// The descriptors of this instance, in display order.
        /// </summary>
        private readonly PropertyDescriptorCollection descriptors;

        /// <summary>
        /// Wraps every public property of the concrete type in a descriptor of its own.
        /// </summary>
        protected AbstractPropertyHolderBase()
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(GetType());
            SortedSet<int> categoryOrders = new SortedSet<int>();
            foreach (PropertyDescriptor pd in properties)
            {
                CategoryOrderAttribute categoryOrder = pd.Attributes[typeof(CategoryOrderAttribute)] as CategoryOrderAttribute;
                if (categoryOrder != null)
                {
                    categoryOrders.Add(categoryOrder.Order);
                }
            }
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor pd in properties)
            {
                // The last category gets one tab, the one before it two, and so on.
                CategoryOrderAttribute categoryOrder = pd.Attributes[typeof(CategoryOrderAttribute)] as CategoryOrderAttribute;
                string categoryPrefix = (categoryOrder == null) ? string.Empty : new string('\t', categoryOrders.Count(order => order >= categoryOrder.Order));
                list.Add(new DynamicPropertyDescriptor(pd, categoryPrefix));
            }
            // OrderBy is stable, so rows without an order keep their declaration order at the end.
            PropertyDescriptor[] sorted = list
                .OrderBy(pd => getOrder(pd.Attributes[typeof(CategoryOrderAttribute)] as CategoryOrderAttribute))
                .ThenBy(pd => getOrder(pd.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute))
                .ToArray();
            this.descriptors = new PropertyDescriptorCollection(sorted, true);
        }

        /// <summary>
        /// All property descriptors of this instance, hidden ones included.
        /// </summary>
        [Browsable(false)]
        public PropertyDescriptorCollection Descriptors
        {
            get { return this.descriptors; }
        }

        /// <summary>
        /// Shows or hides a property row. An unknown name is ignored.
        /// </summary>
        /// <param name="name">Property name</param>
        /// <param name="newVisible">true to show the row</param>
        public void SetBrowsableProperty(string name, bool newVisible)
        {
            DynamicPropertyDescriptor pd = this.descriptors[name] as DynamicPropertyDescriptor;
            if (pd != null)
            {
                pd.SetBrowsable(newVisible);
            }
        }

        /// <summary>
        /// Locks or unlocks a property row. An unknown name is ignored.
        /// </summary>
        /// <param name="name">Property name</param>
        /// <param name="newIsReadOnly">true to lock the row</param>
        public void SetReadOnlyProperty(string name, bool newIsReadOnly)
        {
            DynamicPropertyDescriptor pd = this.descriptors[name] as DynamicPropertyDescriptor;
            if (pd != null)
            {
                pd.SetReadOnly(newIsReadOnly);
            }
        }

        /// <summary>
        /// Changes the label of a property row. An unknown name is ignored.
        /// </summary>
        /// <param name="name">Property name</param>
        /// <param name="displayName">New label</param>
        public void SetDisplayNameValue(string name, string displayName)
        {
            DynamicPropertyDescriptor pd = this.descriptors[name] as DynamicPropertyDescriptor;
            if (pd != null)
            {
                pd.SetDisplayName(displayName);
            }
        }

        private static int getOrder(CategoryOrderAttribute attribute)
        {
            return (attribute == null) ? int.MaxValue : attribute.Order;
        }

        private static int getOrder(PropertyOrderAttribute attribute)
        {
            return (attribute == null) ? int.MaxValue : attribute.Order;
        }

        /// <summary>
        /// True when the descriptor carries every filter attribute (or its default).
        /// </summary>
        private static bool matches(PropertyDescriptor pd, Attribute[] attributes)
        {
            if (attributes == null)
            {
                return true;
            }
            foreach (Attribute filter in attributes)
            {
                if (filter == null)
                {
                    continue;
                }
                Attribute attr = pd.Attributes[filter.GetType()];
                if (attr == null)
                {
                    if (!filter.IsDefaultAttribute())
                    {
                        return false;
                    }
                }
                else if (!filter.Match(attr))
                {
                    return false;
                }
            }
            return true;
        }

        #region ICustomTypeDescriptor

        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return ((ICustomTypeDescriptor)this).GetProperties(null);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor pd in this.descriptors)
            {
                if (matches(pd, attributes))
                {
                    list.Add(pd);
                }
            }
            return new PropertyDescriptorCollection(list.ToArray(), true);
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        #endregion

        /// <summary>
        /// A property descriptor whose Browsable, ReadOnly and DisplayName can change. Everything
        /// else goes to the reflected descriptor it wraps.
        /// </summary>
        private class DynamicPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor inner;
            private readonly string category;
            private bool browsable;
            private bool readOnly;
            private string displayName;

            public DynamicPropertyDescriptor(PropertyDescriptor inner, string categoryPrefix)
                : base(inner)
            {
                this.inner = inner;
                this.category = categoryPrefix + inner.Category;
                this.browsable = inner.IsBrowsable;
                this.readOnly = inner.IsReadOnly;
                this.displayName = inner.DisplayName;
                updateAttributes();
            }

            public void SetBrowsable(bool value)
            {
                this.browsable = value;
                updateAttributes();
            }

            public void SetReadOnly(bool value)
            {
                this.readOnly = value;
                updateAttributes();
            }

            public void SetDisplayName(string value)
            {
                this.displayName = value;
                updateAttributes();
            }

            /// <summary>
            /// Rebuilds the attribute list so that anything reading the attributes sees the
            /// current state.
            /// </summary>
            private void updateAttributes()
            {
                List<Attribute> list = new List<Attribute>();
                foreach (Attribute attr in this.inner.Attributes)
                {
                    if (!(attr is BrowsableAttribute) && !(attr is ReadOnlyAttribute) && !(attr is DisplayNameAttribute) && !(attr is CategoryAttribute))
                    {
                        list.Add(attr);
                    }
                }
                list.Add(new CategoryAttribute(this.category));
                list.Add(new BrowsableAttribute(this.browsable));
                list.Add(new ReadOnlyAttribute(this.readOnly));
                list.Add(new DisplayNameAttribute(this.displayName));
                this.AttributeArray = list.ToArray();
            }

            public override bool IsBrowsable
            {
                get { return this.browsable; }
            }

            public override bool IsReadOnly
            {
                get { return this.readOnly; }
            }

            public override string DisplayName
            {
                get { return this.displayName; }
            }

            public override string Category
            {
                get { return this.category; }
            }

            public override Type ComponentType
            {
                get { return this.inner.ComponentType; }
            }

            public override Type PropertyType
            {
                get { return this.inner.PropertyType; }
            }

            public override TypeConverter Converter
            {
                get { return this.inner.Converter; }
            }

            public override object GetEditor(Type editorBaseType)
            {
                return this.inner.GetEditor(editorBaseType);
            }

            public override bool CanResetValue(object component)
            {
                return !this.readOnly && this.inner.CanResetValue(component);
            }

            public override object GetValue(object component)
            {
                return this.inner.GetValue(component);
            }

            public override void ResetValue(object component)
            {
                this.inner.ResetValue(component);
                OnValueChanged(component, EventArgs.Empty);
            }

            public override void SetValue(object component, object value)
            {
                this.inner.SetValue(component, value);
                OnValueChanged(component, EventArgs.Empty);
            }

            public override bool ShouldSerializeValue(object component)
            {
                return this.inner.ShouldSerializeValue(component);
            }
        }
    }
}
