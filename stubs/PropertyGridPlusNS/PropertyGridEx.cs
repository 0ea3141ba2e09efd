/*
 * Stand-in for the third-party PropertyGridPlus control (PropertyGridEx and its custom property
 * classes), written for this project from the calls its forms make. PropertyGridEx is the
 * WinForms PropertyGrid showing a collection of CustomProperty items: each item becomes one row
 * with its category, description, read-only flag, drop-down choices, password masking and a
 * "..." button that raises the item's OnClick handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace PropertyGridPlusNS
{
	public class PropertyGridEx : PropertyGrid
	{
		private readonly CustomPropertyCollection _item = new CustomPropertyCollection();
		private readonly CustomPropertyCollectionSet _itemSet = new CustomPropertyCollectionSet();
		private bool _showCustomProperties;
		private readonly Label _docCommentTitle = new Label();
		private readonly Label _docCommentDescription = new Label();
		private readonly ToolStrip _toolStrip = new ToolStrip();

		public CustomPropertyCollection Item { get { return _item; } }
		public CustomPropertyCollectionSet ItemSet { get { return _itemSet; } }
		/// <summary>
		/// In this stub the flag is stored and never read, and ItemSet is never shown; in
		/// PropertyGridPlus, setting it makes the grid show the collections of ItemSet instead of
		/// Item.
		/// </summary>
		public bool ShowCustomPropertiesSet { get; set; }
		/// <summary>
		/// These labels and the tool strip are new controls that are never added to the grid, so
		/// setting their text or items changes nothing on screen; in PropertyGridPlus they reach
		/// the grid's own description labels and tool strip.
		/// </summary>
		public Label DocCommentTitle { get { return _docCommentTitle; } }
		public Label DocCommentDescription { get { return _docCommentDescription; } }
		public Image DocCommentImage { get; set; }
		public ToolStrip ToolStrip { get { return _toolStrip; } }

		public new bool DrawFlatToolbar
		{
			get { return base.DrawFlatToolbar; }
			set { base.DrawFlatToolbar = value; }
		}

		/// <summary>
		/// When set, the grid shows the Item collection instead of a selected object.
		/// </summary>
		public bool ShowCustomProperties
		{
			get { return _showCustomProperties; }
			set
			{
				_showCustomProperties = value;
				if (value)
					SelectedObject = _item;
			}
		}

		/// <summary>
		/// Rebuilds the rows from Item, so items added or cleared since the last call are shown.
		/// </summary>
		public override void Refresh()
		{
			if (_showCustomProperties)
			{
				SelectedObject = null;
				SelectedObject = _item;
			}
			base.Refresh();
		}
	}

	public class CustomProperty
	{
		private object _value;

		public CustomProperty(string name, object value, bool isReadOnly, string category, string description, bool visible)
		{
			Name = name;
			_value = value;
			IsReadOnly = isReadOnly;
			Category = category;
			Description = description;
			IsBrowsable = visible;
		}

		public string Name { get; set; }
		public string Category { get; set; }
		public string Description { get; set; }
		public bool IsReadOnly { get; set; }
		public bool IsBrowsable { get; set; }
		public bool IsPassword { get; set; }
		public CustomChoices Choices { get; set; }
		public object Tag { get; set; }
		public object DefaultValue { get; set; }
		public Type DefaultType { get; set; }
		public object Datasource { get; set; }
		public string ValueMember { get; set; }
		public string DisplayMember { get; set; }

		public object Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public Type Type
		{
			get { return _value != null ? _value.GetType() : (DefaultType ?? typeof(string)); }
		}

		/// <summary>
		/// The Datasource element whose DisplayMember equals the current value, or null.
		/// </summary>
		public object SelectedItem
		{
			get
			{
				IEnumerable list = Datasource as IEnumerable;
				if (list == null || DisplayMember == null || _value == null)
					return null;
				foreach (object element in list)
				{
					object shown = TypeDescriptor.GetProperties(element)[DisplayMember].GetValue(element);
					if (_value.Equals(shown))
						return element;
				}
				return null;
			}
		}

		/// <summary>
		/// The ValueMember of SelectedItem, or null.
		/// </summary>
		public object SelectedValue
		{
			get
			{
				object element = SelectedItem;
				if (element == null || ValueMember == null)
					return null;
				return TypeDescriptor.GetProperties(element)[ValueMember].GetValue(element);
			}
		}

		public event UICustomEventEditor.OnClick OnClick;

		internal bool HasClickHandler { get { return OnClick != null; } }

		internal object RaiseClick(CustomPropertyDescriptor sender)
		{
			return OnClick(sender, EventArgs.Empty);
		}

		public class CustomPropertyDescriptor : PropertyDescriptor
		{
			private readonly CustomProperty _property;

			public CustomPropertyDescriptor(CustomProperty property, Attribute[] attributes)
				: base(property.Name, attributes)
			{
				_property = property;
			}

			public object CustomProperty { get { return _property; } }

			public override Type ComponentType { get { return typeof(CustomPropertyCollection); } }
			public override bool IsReadOnly { get { return _property.IsReadOnly; } }
			public override Type PropertyType { get { return _property.Type; } }
			public override bool CanResetValue(object component) { return false; }
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) { return false; }
			public override object GetValue(object component) { return _property.Value; }

			public override void SetValue(object component, object value)
			{
				_property.Value = value;
				OnValueChanged(component, EventArgs.Empty);
			}

			public override TypeConverter Converter
			{
				get
				{
					if (_property.Choices != null)
						return new ChoicesConverter(_property.Choices);
					return base.Converter;
				}
			}

			public override object GetEditor(Type editorBaseType)
			{
				if (editorBaseType == typeof(UITypeEditor) && _property.HasClickHandler)
					return new UICustomEventEditor();
				return base.GetEditor(editorBaseType);
			}
		}

		/// <summary>
		/// Offers the item's choices as the drop-down list of its row.
		/// </summary>
		private class ChoicesConverter : StringConverter
		{
			private readonly CustomChoices _choices;

			public ChoicesConverter(CustomChoices choices)
			{
				_choices = choices;
			}

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return false; }

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				return new StandardValuesCollection(_choices.ToArray());
			}
		}
	}

	public class CustomChoices : ArrayList
	{
		public CustomChoices(string[] choices)
		{
			AddRange(choices);
		}

		public CustomChoices(string[] choices, bool sorted)
			: this(choices)
		{
			if (sorted)
				Sort();
		}
	}

	/// <summary>
	/// The "..." editor of a row whose item has an OnClick handler; the handler's result becomes
	/// the new value.
	/// </summary>
	public class UICustomEventEditor : UITypeEditor
	{
		public delegate object OnClick(object sender, EventArgs e);

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			CustomProperty.CustomPropertyDescriptor descriptor = context == null ? null : context.PropertyDescriptor as CustomProperty.CustomPropertyDescriptor;
			if (descriptor == null)
				return value;
			object result = ((CustomProperty)descriptor.CustomProperty).RaiseClick(descriptor);
			return result ?? value;
		}
	}

	public class CustomPropertyCollection : CollectionBase, ICustomTypeDescriptor
	{
		public CustomProperty this[int index]
		{
			get { return (CustomProperty)List[index]; }
		}

		/// <summary>
		/// A null item, as a designer resource may hold, is not added and gives -1.
		/// </summary>
		public int Add(CustomProperty item)
		{
			if (item == null)
				return -1;
			return List.Add(item);
		}

		public int Add(string name, object value, bool isReadOnly, string category, string description, bool visible)
		{
			return Add(new CustomProperty(name, value, isReadOnly, category, description, visible));
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection result = new PropertyDescriptorCollection(null);
			foreach (CustomProperty item in List)
			{
				ArrayList attrs = new ArrayList();
				attrs.Add(new CategoryAttribute(item.Category));
				attrs.Add(new DescriptionAttribute(item.Description));
				attrs.Add(new ReadOnlyAttribute(item.IsReadOnly));
				attrs.Add(new BrowsableAttribute(item.IsBrowsable));
				if (item.IsPassword)
					attrs.Add(new PasswordPropertyTextAttribute(true));
				if (item.IsBrowsable)
					result.Add(new CustomProperty.CustomPropertyDescriptor(item, (Attribute[])attrs.ToArray(typeof(Attribute))));
			}
			return result;
		}

		public PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty() { return null; }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
	}

	public class CustomPropertyCollectionSet : CollectionBase
	{
		public int Add(CustomPropertyCollection item)
		{
			if (item == null)
				return -1;
			return List.Add(item);
		}
	}
}
