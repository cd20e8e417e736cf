namespace App.Editor
{
    class ElementRef
    {
        private taldeLin.ElementTypes elementType;
        private int elementId;
        private int zOrder;
        public taldeLin.ElementTypes ElementType { get => elementType; set => elementType = value; }
        public int ElementID { get => elementId; set => elementId = value; }
        /// <summary>
        /// Stacking order is reached through a get and set method pair, not a property, so it is
        /// not bound like the other members.
        /// </summary>
        public int GetZOrder()
        {
            return zOrder;
        }
        public void SetZOrder(int e)
        {
            zOrder = e;
        }
        /// <summary>
        /// Copy stores the page an element is copied from with SetZOrder; paste reads it here.
        /// </summary>
        public int GetSourcePageID()
        {
            return GetZOrder();
        }
    }
}
