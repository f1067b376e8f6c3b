/*
 * Holds the Cultivation objects of one Accession as a CSLA child list. The list is loaded from a
 * Cultivation_CFResultSet and saved item by item over the parent's connection. It can be searched
 * by id or number, and new items are created through AddNewCore and then initialized with their
 * parent.
 */
using System;
using System.Data.SqlServerCe;
using CslaCE;
using IrisPda.Data.AccessionRSResultSets;

namespace IrisPda.Data {
  /// <summary>
  /// A collection of Cultivation objects
  /// </summary>
  [Serializable]
  public class Cultivations : BusinessListBase<Cultivations, Cultivation> {
    
    #region Factory Methods

    internal static Cultivations NewCultivations() {
      return new Cultivations();
    }

    internal static Cultivations GetCultivations(Cultivation_CFResultSet dr) {
      return new Cultivations(dr);
    }
    #endregion
    #region Standard constructors

    private Cultivations() {
      /* force use of factory methods */
      AllowNew = true;
      // As a child list it is saved through its parent's Update call rather than on its own.
      MarkAsChild();
    }

    private Cultivations(Cultivation_CFResultSet dr) {
      /* force use of the Cultivations(Cultivation_CFResultSet) factory method */
      AllowNew = true;
      MarkAsChild();
      // Loads every row the reader still has from its current position, so a reader already partly
      // read gives fewer items.
      Fetch(dr);
    }
    #endregion

    #region Lists

    #region Common Data Access

    private void Fetch(Cultivation_CFResultSet dr) {
      // ListChanged notifications are off while rows are added, so bound views are not refreshed
      // once per row.
      RaiseListChangedEvents = false;
      while (dr.Read())
        Add(Cultivation.GetCultivation(dr));
      RaiseListChangedEvents = true;
    }

    internal void Update(SqlCeConnection cn, Accession parent) {
      RaiseListChangedEvents = false;
      foreach (Cultivation item in this) {
        // New items are inserted and all others updated on the same connection cn, each with the
        // parent passed in.
        if (item.IsNew)
          item.Insert(cn, parent);
        else
          item.Update(cn, parent);
      }
      RaiseListChangedEvents = true;
    }
    
    public Cultivation ItemByCultId(int _cultID) {
      // Zero is rejected with InvalidOperationException; otherwise a linear search returns the
      // first match or null.
      if (_cultID == 0)
        throw new InvalidOperationException("ItemByCultNo(0) is not supported!");
      foreach (Cultivation tmp in this) {
        if (tmp.CultId == _cultID)
          return tmp;
      }
      return null;
    }

    public Cultivation ItemByCultNo(int cultNo) {

      if (cultNo == 0)
        throw new InvalidOperationException("ItemByCultNo(0) is not supported!");
      foreach (Cultivation tmp in this) {
        if (tmp.CultNo == cultNo)
          return tmp;
      }
      return null;
    }
    
    public int IndexOfCultId(int cultId) {
      if (cultId == 0)
        throw new InvalidOperationException("IndexOfCultNo(0) is not supported!");
      // i follows enumeration order; -1 means no item matched.
      int i = 0;
      foreach (Cultivation tmp in this) {
        if (tmp.CultId == cultId) {
          return i;
        }
        i++;
      }
      return -1;
    }
    
    public Cultivation AddNewCultivation(Accession parent) {
      RaiseListChangedEvents = false;
      // base.AddNew calls AddNewCore, which creates and adds the item. InitNew then links it to
      // parent while notifications are still off.
      Cultivation newItem = base.AddNew();
      newItem.InitNew(parent);
      RaiseListChangedEvents = true;
      return newItem;
    }
    protected override object AddNewCore() {
      // Any AddNew call reaches this method, including one made through data binding. Only
      // AddNewCultivation follows it with InitNew.
      Cultivation newCultivation = Cultivation.NewCultivation(0);
      Add(newCultivation);
      return newCultivation;
    }

    #endregion

    #endregion
  }
}
