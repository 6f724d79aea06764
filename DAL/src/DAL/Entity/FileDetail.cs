/*
 * Represents an uploaded file record: name, type, size, raw content bytes, a short comment, upload
 * time, an owner id and a RepCas reference. Setters accept null and reject strings that are too
 * long: Filename over 50, Filetype over 10 and Comment over 16 characters. CompareTo orders two
 * records by the field named in the static SortExpression and negates the result when the static
 * SortDirection is Descending. It uses ArrayCompare for the byte content.
 */
using System;
using NHibernate;
using DAL.Util;
namespace DAL.Entity
{
    /// <summary>
    /// Database entity for FileDetail
    /// </summary>
    public class FileDetail : IComparable
    {
        #region Load & Save Methods

        /// <summary>
        /// Empty constructor used by Persistent Broker for crating FileDetail instance. Can also be called by developer.
        /// </summary>
        public FileDetail()
        {
        }

        /// <summary>
        /// This constructor is used by developer to create FileDetail instance
        /// </summary>
        public FileDetail(string filename, string filetype, int filesize, byte[] filecontent, string comment, DateTime uploadtime, int owner, RepCas repcase)
        {
            // Filesize is stored as passed; nothing ties it to the length of filecontent.
            _filename = filename;
            _filetype = filetype;
            _filesize = filesize;
            _filecontent = filecontent;
            _comment = comment;
            _uploadtime = uploadtime;
            _owner = owner;
            _repcase = repcase;
        }
        #endregion

        #region Private Instance Variables
        protected int _id;

        protected string _filename;

        protected string _filetype;

        protected int _filesize;

        protected byte[] _filecontent;

        protected string _comment;

        protected DateTime _uploadtime;

        protected int _owner;

        protected RepCas _repcase;

        #endregion

        #region Public Properties
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Filename
        {
            get { return _filename; }
            set
            {
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for Filename", value, value.ToString());

                _filename = value;
            }
        }

        public string Filetype
        {
            get { return _filetype; }
            set
            {
                if (value != null && value.Length > 10)
                    throw new ArgumentOutOfRangeException("Invalid value for Filetype", value, value.ToString());

                _filetype = value;
            }
        }

        public int Filesize
        {
            get { return _filesize; }
            set { _filesize = value; }
        }

        public byte[] Filecontent
        {
            get { return _filecontent; }
            set { _filecontent = value; }
        }

        public string Comment
        {
            get { return _comment; }
            set
            {
                // Comment is limited to 16 characters, much tighter than Filename; a 17-character
                // comment throws ArgumentOutOfRangeException and the old value stays.
                if (value != null && value.Length > 16)
                    throw new ArgumentOutOfRangeException("Invalid value for Comment", value, value.ToString());

                _comment = value;
            }
        }

        public DateTime Uploadtime
        {
            get { return _uploadtime; }
            set { _uploadtime = value; }
        }

        public int Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        public RepCas Repcase
        {
            get { return _repcase; }
            set { _repcase = value; }
        }
        #endregion

        #region IComparable	Members

        protected static string _sortExpression = "Id";
        /// <summary>
        /// Written fully qualified because this file does not import System.Web.UI.WebControls; the
        /// value is shared by all FileDetail instances.
        /// </summary>
        protected static System.Web.UI.WebControls.SortDirection _sortDirection = System.Web.UI.WebControls.SortDirection.Ascending;

        public static string SortExpression
        {
            get { return _sortExpression; }
            set { _sortExpression = value; }
        }

        public static System.Web.UI.WebControls.SortDirection SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }

        public int CompareTo(object obj)
        {
            if (!(obj is FileDetail))
                throw new System.InvalidCastException("This object is not of type FileDetail");
            int compareTo;

            // Owner is an int id and is compared numerically. Repcase has no case, so it sorts by
            // Id through the default branch, as does any misspelled expression.
            switch (SortExpression)
            {
                case "Id":
                    compareTo = this.Id.CompareTo(((FileDetail)obj).Id);
                    break;
                case "Filename":
                    compareTo = this.Filename.CompareTo(((FileDetail)obj).Filename);
                    break;
                case "Filetype":
                    compareTo = this.Filetype.CompareTo(((FileDetail)obj).Filetype);
                    break;
                case "Filesize":
                    compareTo = this.Filesize.CompareTo(((FileDetail)obj).Filesize);
                    break;
                case "Filecontent":
                    // A null Filecontent on this side gives -1, and a null on the other side gives 1.
                    // Otherwise the two arrays are compared by ArrayCompare.
                    compareTo = (null == this.Filecontent) ? -1 : (null == ((FileDetail)obj).Filecontent) ? 1 : ArrayCompare(this.Filecontent, ((FileDetail)obj).Filecontent);
                    break;
                case "Comment":
                    // A null Comment on this side gives -1; a non-null Comment against a null one
                    // gives 1.
                    compareTo = (null == this.Comment) ? -1 : this.Comment.CompareTo(((FileDetail)obj).Comment);
                    break;
                case "Uploadtime":
                    compareTo = this.Uploadtime.CompareTo(((FileDetail)obj).Uploadtime);
                    break;
                case "Owner":
                    compareTo = this.Owner.CompareTo(((FileDetail)obj).Owner);
                    break;
                default:
                    compareTo = this.Id.CompareTo(((FileDetail)obj).Id);
                    break;
            }
            // Descending negates the result, so sorting by Filesize puts the larger file first.
            if (SortDirection == System.Web.UI.WebControls.SortDirection.Descending)
                compareTo *= -1;
            return compareTo;
        }

        /// <summary>
        /// Compares byte by byte up to the shorter length and returns the first nonzero comparison;
        /// when one array is a prefix of the other, the longer one sorts after. For example,
        /// {1,2,3} against {1,2} finds the first two bytes equal and returns 1 from the length
        /// comparison. Both arrays must be non-null, and CompareTo checks that before calling.
        /// </summary>
        public int ArrayCompare(byte[] left, byte[] right)
        {
            for (int i = 0; i < left.Length && i < right.Length; i++)
            {
                int compare = left[i].CompareTo(right[i]);
                if (compare != 0) return compare;
            }
            // Equal lengths with all bytes equal give 0.
            return left.Length.CompareTo(right.Length);
        }
        #endregion
    }
}
