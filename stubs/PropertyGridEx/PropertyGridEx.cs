// Small working replacement of the PropertyGridEx control (not served by a registry): a WinForms
// PropertyGrid that, with ShowCustomProperties set, shows and edits the CustomProperty rows of Item
// (name, category, value, description, read-only, visible, drop-down choices). Each row is bound
// to a field or property of an object, which it reads and writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PropertyGridEx
{
    public class PropertyGridEx : PropertyGrid
    {
        private bool _showCustomProperties;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CustomPropertyCollection Item { get; } = new CustomPropertyCollection();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Label DocCommentTitle { get; } = new Label();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Label DocCommentDescription { get; } = new Label();

        public Image DocCommentImage { get; set; }

        /// <summary>
        /// Mono's PropertyGrid has no colour for the category splitter: it is kept here.
        /// </summary>
        public new Color CategorySplitterColor { get; set; }

        /// <summary>
        /// The grid's own tool strip. A separator closes its built-in buttons, so the buttons a
        /// caller adds start at index 5.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStrip ToolStrip { get; }

        /// <summary>
        /// The buttons added to the grid's tool strip, which Mono's PropertyGrid drops whenever it
        /// lays out its own buttons again for a new object.
        /// </summary>
        private readonly List<ToolStripItem> _added = new List<ToolStripItem>();

        public PropertyGridEx()
        {
            ToolStrip = Controls.OfType<ToolStrip>().First();
            ToolStrip.ItemAdded += (sender, e) =>
            {
                if (e.Item.GetType().DeclaringType != typeof(PropertyGrid) && !_added.Contains(e.Item))
                    _added.Add(e.Item);
            };
            ToolStrip.Items.Add(new ToolStripSeparator());
        }

        /// <summary>
        /// Mono lays the grid out by docking: an undocked tool strip would sit under the rows.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ToolStrip.Dock = DockStyle.Top;
        }

        protected override void OnSelectedObjectsChanged(EventArgs e)
        {
            base.OnSelectedObjectsChanged(e);
            foreach (var item in _added.Where(i => !ToolStrip.Items.Contains(i)))
                ToolStrip.Items.Add(item);
        }

        /// <summary>
        /// Mono's grid hands the new value as OldValue: the row's value from before the edit is
        /// handed on instead.
        /// </summary>
        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            if (e.ChangedItem?.PropertyDescriptor is CustomProperty.CustomPropertyDescriptor pd)
                e = new PropertyValueChangedEventArgs(e.ChangedItem, pd.CustomProperty.OldValue);
            base.OnPropertyValueChanged(e);
        }

        public bool ShowCustomProperties
        {
            get => _showCustomProperties;
            set
            {
                _showCustomProperties = value;
                SelectedObject = value ? Item : null;
            }
        }

        /// <summary>
        /// Rows whose visibility or choices changed are laid out again.
        /// </summary>
        public override void Refresh()
        {
            if (_showCustomProperties && SelectedObject == Item)
            {
                var selected = SelectedGridItem?.Label;
                SelectedObject = Item;
                var again = EnumerateItems().FirstOrDefault(i => i.Label == selected && i.GridItemType == GridItemType.Property);
                if (again != null)
                    SelectedGridItem = again;
            }
            base.Refresh();
        }

        private IEnumerable<GridItem> EnumerateItems()
        {
            var root = SelectedGridItem;
            while (root?.Parent != null)
                root = root.Parent;
            return root == null ? Enumerable.Empty<GridItem>() : Flatten(root);
        }

        private static IEnumerable<GridItem> Flatten(GridItem item) =>
            new[] { item }.Concat(item.GridItems.Cast<GridItem>().SelectMany(Flatten));

        /// <summary>
        /// Puts the splitter between names and values at x pixels from the left.
        /// </summary>
        public void MoveSplitterTo(int x)
        {
            var view = typeof(PropertyGrid).GetField("property_grid_view", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(this);
            view?.GetType().GetProperty("SplitterPercent", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                ?.SetValue(view, Math.Min(0.9, (double)x / Math.Max(Width, 1)));
        }
    }

    /// <summary>
    /// The values a row offers in its drop-down.
    /// </summary>
    public class CustomChoices : ArrayList
    {
        public CustomChoices(string[] choices)
        {
            AddRange(choices);
        }
    }

    public class CustomProperty
    {
        private readonly object _target;
        private readonly MemberInfo _member;

        /// <summary>
        /// The value before the last edit through the grid.
        /// </summary>
        internal object OldValue;

        public string Name { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public bool IsReadOnly { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public CustomChoices Choices { get; set; }

        /// <summary>
        /// A row bound to a field or property named member of target: it shows and edits it.
        /// </summary>
        public CustomProperty(string name, object target, string member, bool isReadOnly, string category, string description, bool visible)
        {
            Name = name;
            IsReadOnly = isReadOnly;
            Category = category;
            Description = description;
            Visible = visible;
            _target = target;
            _member = target.GetType().GetMember(member, BindingFlags.Instance | BindingFlags.Public).First();
        }

        public Type ValueType => _member is FieldInfo f ? f.FieldType : ((PropertyInfo)_member).PropertyType;

        public object Value
        {
            get => _member is FieldInfo f ? f.GetValue(_target) : ((PropertyInfo)_member).GetValue(_target);
            set
            {
                if (_member is FieldInfo f) f.SetValue(_target, value);
                else ((PropertyInfo)_member).SetValue(_target, value);
            }
        }

        public class CustomPropertyDescriptor : PropertyDescriptor
        {
            public CustomProperty CustomProperty { get; }

            public CustomPropertyDescriptor(CustomProperty customProperty)
                : base(customProperty.Name, new Attribute[] { new CategoryAttribute(customProperty.Category ?? ""), new DescriptionAttribute(customProperty.Description ?? "") })
            {
                CustomProperty = customProperty;
            }

            public override Type ComponentType => typeof(CustomPropertyCollection);
            public override bool IsReadOnly => CustomProperty.IsReadOnly;
            public override Type PropertyType => CustomProperty.ValueType;
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;
            public override object GetValue(object component) => CustomProperty.Value;
            public override void SetValue(object component, object value)
            {
                CustomProperty.OldValue = CustomProperty.Value;
                CustomProperty.Value = value;
            }

            public override TypeConverter Converter =>
                CustomProperty.Choices != null ? new ChoicesConverter(CustomProperty.Choices) : base.Converter;
        }

        private class ChoicesConverter : StringConverter
        {
            private readonly CustomChoices _choices;

            public ChoicesConverter(CustomChoices choices)
            {
                _choices = choices;
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) => new StandardValuesCollection(_choices);
        }
    }

    /// <summary>
    /// The rows a PropertyGridEx shows; only the visible ones reach the grid.
    /// </summary>
    public class CustomPropertyCollection : CollectionBase, ICustomTypeDescriptor
    {
        public CustomProperty this[int index] => (CustomProperty)List[index];

        public int Add(CustomProperty property) => List.Add(property);

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes) => GetProperties();

        public PropertyDescriptorCollection GetProperties() =>
            new PropertyDescriptorCollection(InnerList.Cast<CustomProperty>().Where(p => p.Visible)
                .Select(p => (PropertyDescriptor)new CustomProperty.CustomPropertyDescriptor(p)).ToArray());

        public AttributeCollection GetAttributes() => AttributeCollection.Empty;
        public string GetClassName() => null;
        public string GetComponentName() => null;
        public TypeConverter GetConverter() => new TypeConverter();
        public EventDescriptor GetDefaultEvent() => null;
        public PropertyDescriptor GetDefaultProperty() => null;
        public object GetEditor(Type editorBaseType) => null;
        public EventDescriptorCollection GetEvents(Attribute[] attributes) => EventDescriptorCollection.Empty;
        public EventDescriptorCollection GetEvents() => EventDescriptorCollection.Empty;
        public object GetPropertyOwner(PropertyDescriptor pd) => this;
    }
}
