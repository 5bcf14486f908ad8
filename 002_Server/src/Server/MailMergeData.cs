/*
 * Resolves image URIs of the form "dbimageid:<n>" to the barcode image stream of the nth guest
 * record in a list given at construction. GetStream trims the URI, checks the prefix and parses
 * the number. GetImage then casts the stored object to a list of MailMergeGuestData and returns
 * that entry's BarcodeImage. The derived provider only passes its constructor arguments to the
 * base.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Services;
using DevExpress.Printing;
using DevExpress.Xpf.RichEdit;
using System.Windows.Controls;
using System.Windows;
using DevExpress.Xpf.Core;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Fields;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Model.History;
using DevExpress.XtraRichEdit.Services;
using Neodynamic.WPF.Barcode;

namespace Server
{
    public class MailMergeGuestData
    {
        public int DataID { get; set; }
        public int GuestID { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
        public string Field7 { get; set; }
        public string Field8 { get; set; }
        public string Field9 { get; set; } 
        public string Field10 { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// The stream GetImage hands back when this record's list position is requested.
        /// </summary>
        public Stream BarcodeImage { get; set; }
        public string Seat { get; set; }
    }

    public abstract class DBUriStreamProviderBase : IUriStreamProvider
    {
        #region Fields

        #region Static Fields
        /// <summary>
        /// A URI must begin with this prefix after trimming; for example " dbimageid: 3 " passes
        /// the check and its suffix parses to index 3.
        /// </summary>
        static readonly string DbImageScheme = "dbimageid:";
        #endregion // Static Fields
        object ds;
        string _columnName;
        #endregion // Fields

        #region Constructors
        public DBUriStreamProviderBase(object ds, string columnName)
        {
            this.ds = ds;
            this._columnName = columnName;
        }
        #endregion Constructors

        #region Properties
        public object Ds
        {
            get { return ds; }
        }
        #endregion Properties

        /// <summary>
        /// Returns null when the prefix is missing or the suffix is not an integer.
        /// </summary>
        Stream IUriStreamProvider.GetStream(string uri)
        {
            uri = uri.Trim();
            if (!uri.StartsWith(DbImageScheme))
                return null;
            int index;
            if (!int.TryParse(uri.Substring(DbImageScheme.Length).Trim(), out index))
                return null;
            return GetImage(index);
        }

        #region Private Methods
        private Stream GetImage(int index)
        {
            // The index is the list position, not DataID or GuestID. ds must be a
            // List<MailMergeGuestData>, and an index outside the list throws rather than returning
            // null.
            MailMergeGuestData item = ((List<MailMergeGuestData>)ds)[index];
            if (item == null)
                return null;
            return item.BarcodeImage;
        }
        #endregion // Private Methods
    }

    /// <summary>
    /// Adds no behaviour of its own; it only forwards both arguments to the base constructor.
    /// </summary>
    public class DBUriStreamProviderMergeDatabaseRecords : DBUriStreamProviderBase
    {
        public DBUriStreamProviderMergeDatabaseRecords(object ds, string columnName)
            : base(ds, columnName)
            {
        }
    }
}
