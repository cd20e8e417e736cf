// Stand-in for the DevExpress editors (see Core.cs): each editor is the WPF control closest
// to it, with the DevExpress names for its value.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Editors
{
    public enum MaskType
    {
        None,
        Numeric,
        DateTime,
        RegEx
    }

    public enum GlyphKind
    {
        None,
        Plus,
        Minus,
        Cancel,
        Ellipsis,
        Redo,
        Search
    }

    public class BaseEdit : ContentControl
    {
        public static readonly DependencyProperty OwnerEditProperty = DependencyProperty.RegisterAttached(
            "OwnerEdit", typeof(BaseEdit), typeof(BaseEdit), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(
            "EditValue", typeof(object), typeof(BaseEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEditValueChanged));

        public BaseEdit()
        {
            SetValue(OwnerEditProperty, this);
        }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        // The editor that hosts an element, such as the button an editor shows.
        public static BaseEdit GetOwnerEdit(DependencyObject element)
        {
            return element == null ? null : (BaseEdit)element.GetValue(OwnerEditProperty);
        }

        private static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BaseEdit edit = (BaseEdit)d;
            edit.OnEditValueChanged(e.OldValue, e.NewValue);
            edit.EditValueChanged?.Invoke(edit, EventArgs.Empty);
        }

        protected virtual void OnEditValueChanged(object oldValue, object newValue)
        {
        }
    }

    public class TextEdit : BaseEdit
    {
        protected internal readonly TextBox box = new TextBox();

        public TextEdit()
        {
            box.TextChanged += (s, e) => EditValue = box.Text;
            Content = box;
        }

        public string Text
        {
            get { return box.Text; }
            set { box.Text = value; }
        }

        public bool IsReadOnly
        {
            get { return box.IsReadOnly; }
            set { box.IsReadOnly = value; }
        }

        public TextWrapping TextWrapping
        {
            get { return box.TextWrapping; }
            set { box.TextWrapping = value; }
        }

        public bool AcceptsReturn
        {
            get { return box.AcceptsReturn; }
            set { box.AcceptsReturn = value; }
        }

        public void Clear()
        {
            box.Clear();
        }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            string text = newValue == null ? "" : newValue.ToString();
            if (box.Text != text)
            {
                box.Text = text;
            }
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            box.Focus();
        }
    }

    // A text edit with a button on its right; the button raises DefaultButtonClick.
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
            Button button = new Button { Content = "...", Width = 24 };
            button.Click += (s, e) => DefaultButtonClick?.Invoke(this, e);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(button, Dock.Right);
            panel.Children.Add(button);
            Content = null;
            panel.Children.Add(box);
            Content = panel;
        }

        public event RoutedEventHandler DefaultButtonClick;

        /// <summary>
        /// AllowDefaultButton is only stored in this stub: the button is shown whatever its value,
        /// unlike DevExpress, where false hides the default button.
        /// </summary>
        public bool AllowDefaultButton { get; set; } = true;
    }

    public class PasswordBoxEdit : BaseEdit
    {
        private readonly PasswordBox box = new PasswordBox();

        public PasswordBoxEdit()
        {
            box.PasswordChanged += (s, e) => EditValue = box.Password;
            Content = box;
        }

        public string Text
        {
            get { return box.Password; }
            set { box.Password = value; }
        }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            string text = newValue == null ? "" : newValue.ToString();
            if (box.Password != text)
            {
                box.Password = text;
            }
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            box.Focus();
        }
    }

    public class CheckEdit : CheckBox
    {
    }

    /// <summary>
    /// This stub's SpinEdit is a plain text box with no spin buttons, unlike the DevExpress
    /// SpinEdit. The value only changes when the box loses focus.
    /// </summary>
    public class SpinEdit : BaseEdit
    {
        private readonly TextBox box = new TextBox();

        public SpinEdit()
        {
            box.LostFocus += (s, e) =>
            {
                decimal value;
                if (decimal.TryParse(box.Text, out value))
                {
                    Value = value;
                }
                else
                {
                    box.Text = Value.ToString();
                }
            };
            Content = box;
            EditValue = 0m;
        }

        public decimal Value
        {
            get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            box.Text = newValue == null ? "" : newValue.ToString();
        }
    }

    // A colour edit: the colour is typed as a name or #AARRGGBB.
    public class PopupColorEdit : BaseEdit
    {
        private readonly TextBox box = new TextBox();

        /// <summary>
        /// No colour palette drops down in this stub, unlike the DevExpress PopupColorEdit, which
        /// opens one. The colour only changes when the box loses focus.
        /// </summary>
        public PopupColorEdit()
        {
            box.LostFocus += (s, e) =>
            {
                try
                {
                    Color = (Color)ColorConverter.ConvertFromString(box.Text);
                }
                catch (FormatException)
                {
                    box.Text = Color.ToString();
                }
            };
            Content = box;
            EditValue = Colors.Black;
        }

        public Color Color
        {
            get { return EditValue is Color ? (Color)EditValue : Colors.Black; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            box.Text = newValue == null ? "" : newValue.ToString();
            box.Background = newValue is Color ? new SolidColorBrush((Color)newValue) : null;
        }
    }

    // A combo box with the DevExpress names for its display member and its refresh.
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            SelectionChanged += (s, e) => SelectedIndexChanged?.Invoke(this, new RoutedEventArgs());
            // A handler that sets Cancel in PopupOpening closes the list after it has already
            // opened here, whereas in DevExpress cancelling keeps the popup from opening.
            DropDownOpened += (s, e) =>
            {
                CancelEventArgs args = new CancelEventArgs();
                PopupOpening?.Invoke(this, args);
                if (args.Cancel)
                {
                    IsDropDownOpen = false;
                }
            };
            DropDownClosed += (s, e) => PopupClosed?.Invoke(this, e);
        }

        public event RoutedEventHandler SelectedIndexChanged;

        public event CancelEventHandler PopupOpening;

        public event EventHandler PopupClosed;

        public string DisplayMember
        {
            get { return DisplayMemberPath; }
            set { DisplayMemberPath = value; }
        }

        public void RefreshData()
        {
            Items.Refresh();
        }

        public void Clear()
        {
            SelectedIndex = -1;
        }
    }

    public class HyperlinkEditRequestNavigationEventArgs : RoutedEventArgs
    {
    }

    public delegate void HyperlinkEditRequestNavigationEventHandler(object sender, HyperlinkEditRequestNavigationEventArgs e);

    // A button shown beside an editor's text.
    public class ButtonInfo
    {
        public GlyphKind GlyphKind { get; set; }

        public event RoutedEventHandler Click;

        internal void RaiseClick(object sender, RoutedEventArgs e)
        {
            Click?.Invoke(sender, e);
        }
    }
}
