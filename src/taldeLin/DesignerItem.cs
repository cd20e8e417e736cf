using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace taldeLin
{
    /// <summary>
    /// One page element on the design canvas. A click selects it and reports it to the main
    /// window; its template lays a MoveThumb over the content, so that a drag moves the
    /// selected items, and outlines it while it is selected. While it is selected, its right
    /// and bottom edges can be dragged to resize it.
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
            grid.AppendChild(EdgeThumb(true));
            grid.AppendChild(EdgeThumb(false));

            TemplateProperty.OverrideMetadata(typeof(DesignerItem),
                new FrameworkPropertyMetadata(new ControlTemplate(typeof(DesignerItem)) { VisualTree = grid }));
        }

        // A thumb on the right (or the bottom) edge, shown while the item is selected.
        private static FrameworkElementFactory EdgeThumb(bool right)
        {
            FrameworkElementFactory face = new FrameworkElementFactory(typeof(Rectangle));
            face.SetValue(Shape.FillProperty, Brushes.DodgerBlue);
            FrameworkElementFactory thumb = new FrameworkElementFactory(typeof(Thumb));
            thumb.SetValue(Control.TemplateProperty, new ControlTemplate(typeof(Thumb)) { VisualTree = face });
            thumb.SetValue(right ? WidthProperty : HeightProperty, 4.0);
            thumb.SetValue(HorizontalAlignmentProperty, right ? HorizontalAlignment.Right : HorizontalAlignment.Stretch);
            thumb.SetValue(VerticalAlignmentProperty, right ? VerticalAlignment.Stretch : VerticalAlignment.Bottom);
            thumb.SetValue(CursorProperty, right ? Cursors.SizeWE : Cursors.SizeNS);
            thumb.SetBinding(VisibilityProperty, new Binding("IsSelected")
            {
                RelativeSource = RelativeSource.TemplatedParent,
                Converter = new BooleanToVisibilityConverter(),
            });
            thumb.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(OnEdgeDragDelta));
            return thumb;
        }

        // The dragged edge resizes the item through the main window's edge helpers; with "Keep
        // aspect ratio" on, the other side follows in proportion. The new size is reported as
        // any size change is (OnPropertyChanged).
        private static void OnEdgeDragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb thumb = (Thumb)sender;
            DesignerItem item = thumb.TemplatedParent as DesignerItem;
            MainWindow window = Application.Current.MainWindow as MainWindow;
            if (item == null || window == null)
            {
                return;
            }
            bool right = thumb.HorizontalAlignment == HorizontalAlignment.Right;
            double width = item.Width;
            double height = item.Height;
            double newWidth = right ? Math.Max(1, width + e.HorizontalChange) : width;
            double newHeight = right ? height : Math.Max(1, height + e.VerticalChange);
            if (App.KeepAspectRatio)
            {
                if (right)
                {
                    newHeight = height * newWidth / width;
                }
                else
                {
                    newWidth = width * newHeight / height;
                }
            }
            window.ApplyRightResize(item, width, newWidth);
            window.ApplyBottomResize(item, height, newHeight);
            e.Handled = true;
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
            // A click selects the item alone.
            if (canvas != null && !IsSelected)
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
