/*
 * Holds a child list of CollInspection items that is loaded from a result-set reader and saved
 * against a parent CollEvent over a shared connection. Fetch adds one item per row until Read
 * returns false. Update inserts items whose IsNew flag is set and updates the rest.
 * AddNewAccessionItem refuses duplicates, then goes through AddNew, which the AddNewCore override
 * serves. ItemCommaList joins the item IDs.
 */
using System;
using System.Data.SqlServerCe;
using IrisPda.Data;
namespace IrisPda.Data
{

[Serializable]
public class CollInspections : CslaCE.BusinessListBase<CollInspections, CollInspection>
{
    internal static CollInspections NewInspections()
    {
        return new CollInspections();
    }	
    internal static CollInspections GetInspections(CollEventRSResultSets.CollInsp_CFResultSet dr)
    {
        return new CollInspections(dr);
    }
    #region  Constructors

    private CollInspections()
    {
        // prevent direct creation
        MarkAsChild();
    }

    private CollInspections(CollEventRSResultSets.CollInsp_CFResultSet dr)
    {
        // prevent direct creation
        MarkAsChild();
        Fetch(dr);
    }
    #endregion
    #region  Data Access
    private void Fetch(CollEventRSResultSets.CollInsp_CFResultSet dr)
    {
        // Change notifications are off while rows are added, so bound views do not get one event
        // per row; they are switched back on after the loop.
        RaiseListChangedEvents = false;
        while (dr.Read())
        {
            Add(CollInspection.GetCollEventEntry(dr));
        }
        RaiseListChangedEvents = true;
    }

    internal void Update(System.Data.SqlServerCe.SqlCeConnection cn, CollEvent parent)
    {
        RaiseListChangedEvents = false;
        foreach (CollInspection item in this)
        {
            if (item.IsNew)
            {
                item.Insert(cn, parent);
            }
            else
            {
                item.Update(cn, parent);
            }
        }
        RaiseListChangedEvents = true;
    }
#endregion
    protected override object AddNewCore()
    {
        // Each new entry starts from NewCollEventEntry(0) and is added before it is returned, so
        // AddNew's caller receives an item already in the list.
        CollInspection item = CollInspection.NewCollEventEntry(0);
        Add(item);
        return item;
    }
    private bool AccessionItemEntryExist(int objectID, int itemID)
    {
        foreach (CollInspection item in this)
        {
            if (item.ObjectID.Equals(objectID) && item.ItemID.Equals(itemID))
            {
                return true;
            }
        }   
        return false;
    }

    public CollInspection AddNewAccessionItem(Accession _parent, Cultivation _source)
    {
        // The source's AccId is matched against ObjectID and its CultId against ItemID; on a match
        // this returns null and adds nothing.
        if (AccessionItemEntryExist(_source.AccId, _source.CultId))
            return null;

        CollInspection newEntry = AddNew();
        newEntry.AssignAccessionItemDetails(_parent, _source);
        return newEntry;
    }

    public string ItemCommaList()
    {
        // The array has one slot per item, in enumeration order. For example, items with ItemID 4
        // and 9 give "4,9", and an empty list gives an empty string.
        string[] adendaArray = new string[Count];
        int k = 0;
        foreach (CollInspection obj in this)
        {
            adendaArray[k] = obj.ItemID.ToString();
            k++;
        }
        return String.Join(",", adendaArray);
    }
    
}
}
