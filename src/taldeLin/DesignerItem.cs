using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace taldeLin
{
    /// <summary>
    /// One page element on the design canvas. A click selects it and reports it to the main
    /// window; its template lays a MoveThumb over the content, so that a drag moves the
    /// selected items, and outlines it while it is selected.
    /// </summary>
    public class DesignerItem : ContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(DesignerItem));

        static DesignerItem()
        {
            FrameworkElementFactory grid = new FrameworkElementFactory(typeof(Grid));
            grid.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));

            FrameworkElementFactory thumbFace = new FrameworkElementFactory(typeof(Rectangle));
            thumbFace.SetValue(Shape.FillProperty, Brushes.Transparent);
            FrameworkElementFactory thumb = new FrameworkElementFactory(typeof(MoveThumb));
            thumb.SetValue(Control.TemplateProperty, new ControlTemplate(typeof(MoveThumb)) { VisualTree = thumbFace });
            thumb.SetBinding(DataContextProperty, new Binding { RelativeSource = RelativeSource.TemplatedParent });
            thumb.SetValue(CursorProperty, Cursors.SizeAll);
            grid.AppendChild(thumb);

            FrameworkElementFactory outline = new FrameworkElementFactory(typeof(Rectangle));
            outline.SetValue(Shape.StrokeProperty, Brushes.DodgerBlue);
            outline.SetValue(Shape.StrokeDashArrayProperty, new DoubleCollection { 2, 2 });
            outline.SetValue(IsHitTestVisibleProperty, false);
            outline.SetBinding(VisibilityProperty, new Binding("IsSelected")
            {
                RelativeSource = RelativeSource.TemplatedParent,
                Converter = new BooleanToVisibilityConverter(),
            });
            grid.AppendChild(outline);

            TemplateProperty.OverrideMetadata(typeof(DesignerItem),
                new FrameworkPropertyMetadata(new ControlTemplate(typeof(DesignerItem)) { VisualTree = grid }));
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public ElementTypes ElementType { get; set; }

        public int ElementID { get; set; }

        public double Angle { get; set; }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            DesignerCanvas canvas = VisualTreeHelper.GetParent(this) as DesignerCanvas;
            // Ctrl adds the item to the selection; a plain click selects it alone.
            if (canvas != null && !IsSelected && (Keyboard.Modifiers & ModifierKeys.Control) == 0)
            {
                canvas.DeselectAll();
            }
            IsSelected = true;
            (Application.Current.MainWindow as MainWindow)?.DoSelectElement(ElementType, ElementID);
            e.Handled = false;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // A new width or height given to an item already on the canvas (the property grid's
            // width and height edits resize it) is reported, so the stored geometry follows. Sizes
            // set while an item is being built, before it is on the canvas, are not reported.
            if ((e.Property == WidthProperty || e.Property == HeightProperty) && VisualTreeHelper.GetParent(this) is DesignerCanvas)
            {
                (Application.Current.MainWindow as MainWindow)?.DoElementSizeChanged(ElementType, ElementID);
            }
        }
    }
}
