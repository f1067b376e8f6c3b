/*
 * Plain data record for one entry of the opened-cultivation history. OpenedCultivations serializes
 * each entry as one element, with a child element for every public property.
 */
using System;

namespace IrisPda.Data
{
    public class OpenedCultivation
    {
        /// <summary>
        /// Lists the seven property names in declaration order. The array is mutable, static and
        /// shared by all callers, so a change made through it is seen everywhere.
        /// </summary>
        public static string[] ColumnNames = { "AccIdent", "TaxonName", "CultPlaceName", "CultNo", "AccId", "OpenedDate", "CultId" };

        private string _AccIdent;
        public string AccIdent
        {
            get { return _AccIdent; }
            set { _AccIdent = value; }
        }

        private string _TaxonName;
        public string TaxonName
        {
            get { return _TaxonName; }
            set { _TaxonName = value; }
        }

        private string _CultPlaceName;
        public string CultPlaceName
        {
            get { return _CultPlaceName; }
            set { _CultPlaceName = value; }
        }

        private int _CultNo;
        public int CultNo
        {
            get { return _CultNo; }
            set { _CultNo = value; }
        }

        /// <summary>
        /// AccId is the key OpenedCultivations uses to find and replace duplicate entries.
        /// </summary>
        private int _AccId;
        public int AccId
        {
            get { return _AccId; }
            set { _AccId = value; }
        }

        private DateTime _OpenedDate;
        public DateTime OpenedDate
        {
            get { return _OpenedDate; }
            set { _OpenedDate = value; }
        }

        private int _CultId;
        public int CultId
        {
            get { return _CultId; }
            set { _CultId = value; }
        }

        /// <summary>
        /// The public parameterless constructor lets XmlSerializer create items when loading the
        /// history file.
        /// </summary>
        public OpenedCultivation() { }
    }
}
