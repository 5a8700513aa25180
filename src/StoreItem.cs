using System;

namespace QuavaVan
{
    /// <summary>
    /// One product of the crystal store: its store product id, name, price text and description,
    /// with the table's numeric fields (amounts and bonuses) kept in order.
    /// </summary>
    public class StoreItem
    {
        private string _productId;
        private string _itemName;
        private string _price;
        private string _itemDesc;
        private int[] _values;

        public StoreItem(string productId, string itemName, string price, int value0, int value1, int value2, int value3, int value4, int value5, int value6)
        {
            this._productId = productId;
            this._itemName = itemName;
            this._price = price;
            this._itemDesc = string.Empty;
            this._values = new int[] { value0, value1, value2, value3, value4, value5, value6 };
        }

        /// <summary>
        /// A copy, so a merged list can rename its items without touching the raw list.
        /// </summary>
        public StoreItem(StoreItem other)
        {
            this._productId = other._productId;
            this._itemName = other._itemName;
            this._price = other._price;
            this._itemDesc = other._itemDesc;
            this._values = (int[])other._values.Clone();
        }

        public string GetProductID()
        {
            return this._productId;
        }

        public string GetItemName()
        {
            return this._itemName;
        }

        public void SetItemName(string itemName)
        {
            this._itemName = itemName;
        }

        public string GetItemDesc()
        {
            return this._itemDesc;
        }

        public void SetItemDesc(string itemDesc)
        {
            this._itemDesc = itemDesc;
        }

        public string GetPrice()
        {
            return this._price;
        }

        public bool IsName()
        {
            return !string.IsNullOrEmpty(this._itemName);
        }

        public bool IsPrice()
        {
            return !string.IsNullOrEmpty(this._price);
        }

        // The fields under the names the bank and the buy dialog read them by.
        public string GetProductId() { return GetProductID(); }
        public string GetProductName() { return GetItemName(); }
        public string itemId { get { return GetProductID(); } }

        // The monthly card's days left and whether it can be bought again, which the Taiwan
        // store page reads; no table or packet of this build fills them, so they stay 0 and false.
        public int restvalue { get; set; }
        public bool isCombo { get; set; }
    }
}
