/*
 * Declares what a record-selection view needs: a Node606A tree from GetRootNode, a record listing
 * rebuilt for a chosen node and read by row and column, per-record or per-node selection with
 * counts, sorting, and a node's selection state.
 */
using System.Collections.Generic;
using TesterInterfaceBase;

namespace LinkWareData
{
    public interface IRecordSelector
    {
        string TitleBarText();
        string OkButtonText();
        List<string> GetColumnNames();
        object GetCellValue(int rowIndex, int colIndex);
        void UpdateRecordListing(Node606A selectedNode);
        int GetRecordListingCount();
        Node606A GetRootNode();
        void SelectAllRecordsOfNode(Node606A dataNode, bool selected);
        bool SelectRecord(int index, bool selected);
        bool IsSelected(int index);
        int TotalSelectedCount { get; }
        int ListingSelectedCount { get; }
        void SortRecordListing(int sortColumn, bool ascending);
        Node606A.SelectState GetNodeSelectState(Node606A node);
    }
}
