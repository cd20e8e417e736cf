/*
 * Holds one element's type, ID, stacking order, a free-form item string and a selection flag as
 * plain settable properties with no validation or change notification. Dispose has an empty body,
 * so disposing an instance releases nothing.
 */
using taldeLin;
using System;
namespace taldeLin.DataClass
{
    public class ElementData : IDisposable
    {
        private ElementTypes elementType;
        private int elementZOrder;
        private int elementId;
        private string elementItemString;
        private bool isSelected;

        public void Dispose()
        {
        }

        public ElementTypes ElementType { get => elementType; set => elementType = value; }
        public int ElementZOrder { get => elementZOrder; set => elementZOrder = value; }
        public int ElementID { get => elementId; set => elementId = value; }
        public string ElementItemString { get => elementItemString; set => elementItemString = value; }
        public bool IsSelected { get => isSelected; set => isSelected = value; }
    }
}
