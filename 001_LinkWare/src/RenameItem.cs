using System;

namespace LinkWare
{
    public class RenameItem : IComparable   // class implements the sortable interface.
    {
        public string cableID;
        public string cableIDLong;
        public string newID;
        public int tblRow;

        public RenameItem(int row, string cblId, string cblIdLong)
        {
            tblRow = row;
            cableID = cblId;
            cableIDLong = cblIdLong;
        }

        /// <summary>
        /// Orders by cableIDLong using culture-sensitive string comparison. An item whose other
        /// side is not a RenameItem or has an empty long ID sorts this one first, unless both long IDs are empty.
        /// </summary>
        public int CompareTo(object other)
        {
            RenameItem otherItem = other as RenameItem;
            if (otherItem == null || string.IsNullOrEmpty(otherItem.cableIDLong))
                return (otherItem != null && string.IsNullOrEmpty(cableIDLong) ? 0 : -1);                // other object is not rename object or other.cableIDLong is null or empty string.
            return (string.IsNullOrEmpty(cableIDLong) ? 1 : cableIDLong.CompareTo(otherItem.cableIDLong));
        }
    }

}
