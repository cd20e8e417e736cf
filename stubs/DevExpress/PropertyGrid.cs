// Stand-in for the DevExpress property grid (see Core.cs): one row a property definition, a
// header and an editor bound to the property of the selected object that the row's Path names.
// An edit raises CellValueChanging (which may cancel it), is written to the object, then
// raises CellValueChanged.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Threading;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.PropertyGrid
{
    /// <summary>
    /// Rows come only from PropertyDefinition entries; each row is a header text and an editor
    /// bound to the Path property of SelectedObject. Each change of the object or of the
    /// definitions sets up a single rebuild at Loaded priority. Each editor change goes through
    /// OnEditorValueChanged, which raises CellValueChanging, writes the value back through the
    /// explicit binding and then raises CellValueChanged. There is no category grouping or row
    /// selection here, unlike the DevExpress control.
    /// </summary>
    public class PropertyDefinitionBase : FrameworkElement
    {
        public string Path { get; set; }
        public object Header { get; set; }
        public string Description { get; set; }

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly", typeof(bool), typeof(PropertyDefinitionBase));

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
    }

    public class PropertyDefinition : PropertyDefinitionBase
    {
        private BaseEditSettings editSettings;

        // The settings join the definition's logical tree, so that their bindings find elements
        // by name.
        public BaseEditSettings EditSettings
        {
            get { return editSettings; }
            set
            {
                editSettings = value;
                if (value != null && value.Parent == null)
                {
                    AddLogicalChild(value);
                }
            }
        }

        /// <summary>
        /// This stub reads this nowhere, and every change raised by an editor goes through
        /// OnEditorValueChanged; in DevExpress this setting decides whether a value is posted as
        /// soon as it changes.
        /// </summary>
        public bool PostOnEditValueChanged { get; set; }
    }

    public class CellValueChangedEventArgs : RoutedEventArgs
    {
        public CellValueChangedEventArgs(PropertyDefinition row, object oldValue, object newValue)
        {
            Row = row;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public PropertyDefinition Row { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class CellValueChangingEventArgs : CellValueChangedEventArgs
    {
        public CellValueChangingEventArgs(PropertyDefinition row, object oldValue, object newValue)
            : base(row, oldValue, newValue)
        {
        }

        public bool Cancel { get; set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public delegate void CellValueChangingEventHandler(object sender, CellValueChangingEventArgs e);

    public class PropertyGridControl : ContentControl
    {
        private readonly System.Windows.Controls.Grid rows = new System.Windows.Controls.Grid();
        private readonly List<PropertyDefinitionBase> attached = new List<PropertyDefinitionBase>();
        private object selectedObject;
        private bool rebuildPending;

        public PropertyGridControl()
        {
            rows.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            rows.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) });
            Content = new ScrollViewer { Content = rows, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            PropertyDefinitions.CollectionChanged += OnDefinitionsChanged;
        }

        public event CellValueChangedEventHandler CellValueChanged;

        public event CellValueChangingEventHandler CellValueChanging;

        public ObservableCollection<PropertyDefinitionBase> PropertyDefinitions { get; } = new ObservableCollection<PropertyDefinitionBase>();

        /// <summary>
        /// This stub only stores the path and selects no row by it, unlike DevExpress, which uses
        /// it for the selected row.
        /// </summary>
        public string SelectedPropertyPath { get; set; }

        public object SelectedObject
        {
            get { return selectedObject; }
            set
            {
                selectedObject = value;
                ScheduleRebuild();
            }
        }

        // The definitions join the grid's logical tree, so that their bindings find elements of
        // the window by name.
        private void OnDefinitionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                attached.ForEach(RemoveLogicalChild);
                attached.Clear();
            }
            foreach (PropertyDefinitionBase definition in e.NewItems ?? new PropertyDefinitionBase[0])
            {
                AddLogicalChild(definition);
                attached.Add(definition);
            }
            ScheduleRebuild();
        }

        // Definitions are added one by one, so the rows are built once they are all there.
        private void ScheduleRebuild()
        {
            if (rebuildPending)
            {
                return;
            }
            rebuildPending = true;
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(Rebuild));
        }

        private void Rebuild()
        {
            rebuildPending = false;
            rows.Children.Clear();
            rows.RowDefinitions.Clear();
            foreach (PropertyDefinitionBase item in PropertyDefinitions)
            {
                PropertyDefinition definition = item as PropertyDefinition;
                if (definition == null || selectedObject == null)
                {
                    continue;
                }
                definition.DataContext = selectedObject;
                int row = rows.RowDefinitions.Count;
                rows.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                TextBlock header = new TextBlock { Text = Convert.ToString(definition.Header ?? definition.Path), ToolTip = definition.Description, Margin = new Thickness(2) };
                System.Windows.Controls.Grid.SetRow(header, row);
                rows.Children.Add(header);

                BaseEdit editor = CreateEditor(definition);
                editor.Margin = new Thickness(2);
                editor.SetBinding(IsEnabledProperty, new Binding("IsReadOnly") { Source = definition, Converter = new InverseConverter() });
                BindingOperations.SetBinding(editor, BaseEdit.EditValueProperty,
                    new Binding(definition.Path) { Source = selectedObject, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                object[] current = { editor.EditValue };
                editor.EditValueChanged += (s, e) => OnEditorValueChanged(definition, editor, current);
                System.Windows.Controls.Grid.SetRow(editor, row);
                System.Windows.Controls.Grid.SetColumn(editor, 1);
                rows.Children.Add(editor);
            }
        }

        // current[0] holds the value that the row last wrote or read.
        private void OnEditorValueChanged(PropertyDefinition definition, BaseEdit editor, object[] current)
        {
            object newValue = editor.EditValue;
            if (Equals(Convert.ToString(newValue), Convert.ToString(current[0])))
            {
                return;
            }
            BindingExpression expression = BindingOperations.GetBindingExpression(editor, BaseEdit.EditValueProperty);
            object source = expression?.ResolvedSource;
            System.Reflection.PropertyInfo property = source?.GetType().GetProperty(expression.ResolvedSourcePropertyName ?? "");
            if (property != null && Equals(Convert.ToString(property.GetValue(source)), Convert.ToString(newValue)))
            {
                // The object itself changed: the row shows it and reports nothing.
                current[0] = newValue;
                return;
            }
            // A spin row keeps its value within its settings' limits.
            SpinEditSettings spin = definition.EditSettings as SpinEditSettings;
            decimal number;
            if (spin != null && decimal.TryParse(Convert.ToString(newValue), out number) && (number < spin.MinValue || number > spin.MaxValue))
            {
                editor.EditValue = number < spin.MinValue ? spin.MinValue : spin.MaxValue;
                return;
            }
            CellValueChangingEventArgs changing = new CellValueChangingEventArgs(definition, current[0], newValue);
            CellValueChanging?.Invoke(this, changing);
            if (changing.Cancel)
            {
                expression?.UpdateTarget();
                return;
            }
            object oldValue = current[0];
            current[0] = newValue;
            expression?.UpdateSource();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(definition, oldValue, newValue));
        }

        /// <summary>
        /// Masks, display formats, null text and spin increments in the settings are not passed to
        /// the editors made here, unlike DevExpress editors, which apply them.
        /// </summary>
        private static BaseEdit CreateEditor(PropertyDefinition definition)
        {
            BaseEditSettings settings = definition.EditSettings;
            if (settings is PopupColorEditSettings)
            {
                return new PopupColorEdit();
            }
            if (settings is ComboBoxEditSettings)
            {
                ComboBoxEditSettings comboSettings = (ComboBoxEditSettings)settings;
                BaseEdit edit = new BaseEdit();
                ComboBox combo = new ComboBox
                {
                    ItemsSource = comboSettings.ItemsSource as System.Collections.IEnumerable,
                    DisplayMemberPath = comboSettings.DisplayMember,
                    SelectedValuePath = comboSettings.ValueMember,
                    IsEditable = comboSettings.IsTextEditable == true,
                };
                combo.SetBinding(string.IsNullOrEmpty(comboSettings.ValueMember) ? Selector.SelectedItemProperty : Selector.SelectedValueProperty,
                    new Binding("EditValue") { Source = edit, Mode = BindingMode.TwoWay });
                // The combo's extra buttons (for example the reset button of a button list) sit on
                // its right, as on a button edit.
                DockPanel comboPanel = new DockPanel();
                foreach (ButtonInfo info in comboSettings.Buttons)
                {
                    Button button = new Button { Content = GlyphText(info.GlyphKind), Width = 24 };
                    button.Click += info.RaiseClick;
                    DockPanel.SetDock(button, Dock.Right);
                    comboPanel.Children.Add(button);
                }
                comboPanel.Children.Add(combo);
                edit.Content = comboPanel;
                return edit;
            }
            if (settings is CheckEditSettings)
            {
                BaseEdit edit = new BaseEdit();
                CheckBox check = new CheckBox();
                check.SetBinding(ToggleButton.IsCheckedProperty, new Binding("EditValue") { Source = edit, Mode = BindingMode.TwoWay });
                edit.Content = check;
                return edit;
            }
            if (settings is ButtonEditSettings)
            {
                ButtonEditSettings buttonSettings = (ButtonEditSettings)settings;
                ButtonEdit edit = new ButtonEdit { IsReadOnly = buttonSettings.IsTextEditable == false };
                edit.DefaultButtonClick += buttonSettings.RaiseDefaultButtonClick;
                DockPanel panel = (DockPanel)edit.Content;
                edit.box.MaxLength = buttonSettings.MaxLength;
                BindingOperations.SetBinding(panel.Children[0], VisibilityProperty,
                    new Binding("AllowDefaultButton") { Source = buttonSettings, Converter = new BooleanToVisibilityConverter() });
                foreach (ButtonInfo info in buttonSettings.Buttons)
                {
                    Button button = new Button { Content = GlyphText(info.GlyphKind), Width = 24 };
                    button.Click += info.RaiseClick;
                    DockPanel.SetDock(button, Dock.Right);
                    panel.Children.Insert(0, button);
                }
                return edit;
            }
            if (settings is PasswordBoxEditSettings)
            {
                return new PasswordBoxEdit();
            }
            if (settings is SpinEditSettings)
            {
                return new SpinEdit();
            }
            // Any other settings, such as hyperlink settings, fall back to a plain text edit in
            // this stub, whereas DevExpress shows the editor that those settings describe.
            TextEdit textEdit = new TextEdit();
            textEdit.box.MaxLength = (settings as TextEditSettings)?.MaxLength ?? 0;
            return textEdit;
        }

        private static string GlyphText(GlyphKind kind)
        {
            switch (kind)
            {
                case GlyphKind.Plus: return "+";
                case GlyphKind.Minus: return "-";
                case GlyphKind.Cancel: return "x";
                case GlyphKind.Redo: return "↻";
                case GlyphKind.Search: return "?";
                default: return "...";
            }
        }

        private class InverseConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return !(value is bool && (bool)value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return !(value is bool && (bool)value);
            }
        }
    }
}
