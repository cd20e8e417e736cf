/*
 * A Thumb that drags the selected items of a designer canvas as a group. On drag start it stores
 * the DesignerItem from its DataContext, that item's parent canvas and its RotateTransform. On
 * each drag step it rotates the pointer offset by that transform and clamps it so no selected item
 * moves past the canvas's left or top edge at zero. It then shifts every selected item by the same
 * amount, asks the canvas to measure again and tells the main window the element moved. When the
 * drag completes it notifies the main window again if the total drag distance was non-zero.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace taldeLin
{
    /// <summary>
    /// Enables draging of a designer item around the canvas
    /// </summary>
    public class MoveThumb : Thumb
    {
        /// <summary>
        /// Stored at drag start. It stays null when the item's RenderTransform is not a
        /// RotateTransform, and then deltas are used as they are.
        /// </summary>
        private RotateTransform _rotateTransform;
        private DesignerItem _designerItem;
        private DesignerCanvas _designerCanvas;

        public MoveThumb()
        {
            DragStarted += new DragStartedEventHandler(this.MoveThumb_DragStarted);
            DragDelta += new DragDeltaEventHandler(this.MoveThumb_DragDelta);
            DragCompleted += new System.Windows.Controls.Primitives.DragCompletedEventHandler(this.MoveThumb_Completed);
        }


        void MoveThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            // When DataContext is not a DesignerItem, the canvas and transform fields keep their
            // earlier values, and DragDelta does nothing because the item is null.
            _designerItem = DataContext as DesignerItem;

            if (_designerItem != null)
            {
                _designerCanvas = VisualTreeHelper.GetParent(_designerItem) as DesignerCanvas;
                _rotateTransform = _designerItem.RenderTransform as RotateTransform;
            }
        }

        void MoveThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Only a thumb whose item is selected moves the group, so dragging an unselected item
            // does nothing here.
            if ((_designerItem != null) && (_designerCanvas != null) && _designerItem.IsSelected)
            {
                // Both start at MaxValue so the first selected item's Left and Top always replace
                // them.
                double minLeft = double.MaxValue;
                double minTop = double.MaxValue;
                Point deltaVector = new Point(e.HorizontalChange, e.VerticalChange);

                // Calculate a transformed delta vector, once for the dragged item's rotation
                if (_rotateTransform != null)
                {
                    deltaVector = _rotateTransform.Transform(deltaVector);
                }

                // Determine if the items can move and get the minimum left, top

                foreach (DesignerItem item in _designerCanvas.SelectedItems)
                {
                    minLeft = System.Math.Min(Canvas.GetLeft(item), minLeft);
                    minTop = System.Math.Min(Canvas.GetTop(item), minTop);

                }

                // Example: the leftmost item is at Left 5 and deltaX is -20, so Max(-5, -20) is -5
                // and the group stops exactly at the edge. Using one offset for all items keeps
                // their relative layout.
                double deltaHorizontal = System.Math.Max(-minLeft, deltaVector.X);
                double deltaVertical = System.Math.Max(-minTop, deltaVector.Y);

                foreach (DesignerItem item in _designerCanvas.SelectedItems)
                {
                    Canvas.SetLeft(item, Canvas.GetLeft(item) + deltaHorizontal);
                    Canvas.SetTop(item, Canvas.GetTop(item) + deltaVertical);

                }

                // Positions changed through Canvas attached properties, so the canvas is asked to
                // measure again for the new layout.
                _designerCanvas.InvalidateMeasure();

                // The main window is told about a move only when the pointer actually moved in
                // this step.
                if (e.HorizontalChange != 0 || e.VerticalChange != 0)
                {
                    ((MainWindow)System.Windows.Application.Current.MainWindow).DoElementPositionChanged(_designerItem.ElementType, _designerItem.ElementID);
                }

                // Marks the drag step as handled so it is not routed any further.
                e.Handled = true;
            }
        }

        void MoveThumb_Completed(object sender, DragCompletedEventArgs e)
        {
            // In DragCompleted, the changes are the total distance from drag start, so a click
            // without movement sends no notification.
            if (e.HorizontalChange != 0 || e.VerticalChange != 0)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).DoElementPositionChanged(_designerItem.ElementType, _designerItem.ElementID);
            }
        }

    }
}
