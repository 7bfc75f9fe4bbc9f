/*
 * Orders ListViewItems by the text of one subitem column through a swappable IComparer,
 * case-insensitive by default. Ascending returns the inner result, Descending negates it, and None
 * makes every pair compare equal.
 */
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// This class is an implementation of the 'IComparer' interface.
/// </summary>
public sealed class ListViewItemComparer : IComparer
{
	private int columnToSort;
	private SortOrder orderOfSort;
	private IComparer objectCompare;
    
	public ListViewItemComparer()
	{
		columnToSort = 0;
		orderOfSort = SortOrder.None;
		objectCompare = new CaseInsensitiveComparer();
	}	

	public int Compare(
        object x,
        object y)
	{
		int compareResult;
		ListViewItem listviewX, listviewY;
        
		listviewX = (ListViewItem)x;
		listviewY = (ListViewItem)y;
        
		// Both items must have a subitem at columnToSort; column 0 is the item's own text.
		compareResult = objectCompare.Compare(listviewX.SubItems[columnToSort].Text, listviewY.SubItems[columnToSort].Text);
        
		if (orderOfSort == SortOrder.Ascending)
		{
			return compareResult;
		}
		if (orderOfSort == SortOrder.Descending)
		{
			return (-compareResult);
		}
        
		return 0;
	}

	public void SetSortColumn(int column)
	{
		columnToSort = column;
	}

	public int GetSortColumn()
	{
		return columnToSort;
	}

	public void SetSortOrder(SortOrder order)
	{
		orderOfSort = order;
	}

	public SortOrder GetSortOrder()
	{
		return orderOfSort;
	}
	
	public IComparer GetComparer()
	{
		return objectCompare;
	}

	public void SetComparer(IComparer comparer)
	{
		objectCompare = comparer;
	}
}
