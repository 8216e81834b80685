/*
 * Data types for setting up a private table. PvtApiResponse wraps a status code, a message, an
 * encryption flag and PvtApiData, whose list holds ClsListItem entries. Each entry pairs its
 * allowed table sizes with ClsBlindsItem rows and an rvText string. CreatePrivateTableModel keeps
 * the chosen variant list, item, blinds row, table size and key, along with the blinds lists
 * offered to the user.
 */
using System.Collections.Generic;
using Xamarin.Essentials;

namespace MonoPoker.Priridor.PrivateTable
{
    public class ClsBlindsItem
    {
        public string _id { get; set; }
        public string sbText { get; set; }
        public string bbText { get; set; }
        public string buyloText { get; set; }
        public string buyhiText { get; set; }
        public string expiryText { get; set; }
        /// <summary>
        /// Every blind, buy-in, expiry and maxp value here is a string, so any arithmetic or
        /// comparison first needs parsing.
        /// </summary>
        public string maxp { get; set; }
    }

    public class ClsListItem
    {
        /// <summary>
        /// Table sizes arrive as ints, while the matching blinds rows keep their numbers as text.
        /// </summary>
        public List<int> tableSize { get; set; }
        public List<ClsBlindsItem> tables { get; set; }
        public string rvText { get; set; }
    }

    public class CreatePrivateTableModel
    {
        public List<string> GameVariant { get; set; }

        public ClsListItem clsListItem { get; set; }
        public ClsBlindsItem clsBlindsItem { get; set; }
        public List<ClsBlindsItem> BlindsItemList { get; set; }
        /// <summary>
        /// Holds a second blinds list next to BlindsItemList; nothing in this class keeps the two
        /// lists consistent.
        /// </summary>
        public List<ClsBlindsItem> BlindsItemListBasedOnTableSize { get; set; }
        public int ts { get; set; }
        public string TablePrimaryKey { get; set; }
    }
    public class PvtApiData
    {
        public List<ClsListItem> list { get; set; }
    }
    public class PvtApiResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public PvtApiData data { get; set; }
        public bool encryptionEnabled { get; set; }
    }

}
