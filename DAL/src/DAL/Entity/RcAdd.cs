using System;

namespace DAL.Entity {
	/// <summary>
	/// Objetos de dominio - RCADD
	/// </summary>
	public class RcAdd : IComparable {
	    #region campos da tabela

	    protected string _id;
	    protected byte[] _dbfs;
	    protected byte[] _dbcharts;
	    protected byte[] _dblayout;
	    protected byte[] _dbxlsFile;
	    protected byte[] _dbhtmlFile;
	    protected byte[] _dbrngSpec;
	     
	    #endregion campos da tabela

	    #region Construtor

	    /// <summary>
	    /// Construtor padrão vazio.
        /// </summary>
        public RcAdd() { }

	    /// <summary>
	    /// Construtor padrão.
        /// </summary>
        /// <param name="dbfs"></param>
        /// <param name="dbcharts"></param>
        /// <param name="dblayout"></param>
        /// <param name="dbxlsFile"></param>
        /// <param name="dbhtmlFile"></param>
        /// <param name="dbrngSpec"></param>
        public RcAdd(byte[] dbfs, byte[] dbcharts, byte[] dblayout, byte[] dbxlsFile, byte[] dbhtmlFile, byte[] dbrngSpec) {
	        _dbfs = dbfs;
	        _dbcharts = dbcharts;
	        _dblayout = dblayout;
	        _dbxlsFile = dbxlsFile;
	        _dbhtmlFile = dbhtmlFile;
	        _dbrngSpec = dbrngSpec;
	    }
    	
	    #endregion Construtor
	    #region gets/sets para configurar e recuperar campos e valores de propriedades

	    /// <summary>
	    /// Id (chave primaria)
	    /// </summary>
	    /// <returns></returns>
	    /// <exception cref="ArgumentOutOfRangeException">Excessão ocorre caso exceda o limite de dígitos.</exception>
	    public String Id {
		    get { return _id; }
		    set {
			    // Null is allowed. A value of 21 or more characters throws and leaves the old Id
			    // in place.
			    if(value != null && value.Length > 20)
				    throw new ArgumentOutOfRangeException("Invalid value for Id", value, value != null ? value.ToString() : "");
			    _id = value;
		    }
	    }

	    /// <summary>
	    /// DBFS
        /// </summary>
	    public byte[] Dbfs {
		    get { return _dbfs; }
		    set { _dbfs = value; }
	    }

	    /// <summary>
	    /// DBCharts
        /// </summary>
	    public byte[] Dbcharts {
		    get { return _dbcharts; }
		    set { _dbcharts = value; }
	    }

	    /// <summary>
	    /// DBLayout
        /// </summary>
	    public byte[] Dblayout {
		    get { return _dblayout; }
		    set { _dblayout = value; }
	    }

	    /// <summary>
	    /// DBXLSFile
        /// </summary>
	    public byte[] DbxlsFile {
		    get { return _dbxlsFile; }
		    set { _dbxlsFile = value; }
	    }

	    /// <summary>
	    /// DBHTMLFile
        /// </summary>
	    public byte[] DbhtmlFile {
		    get { return _dbhtmlFile; }
		    set { _dbhtmlFile = value; }
	    }

	    /// <summary>
	    /// DBRNGSpec
        /// </summary>
	    public byte[] DbrngSpec {
		    get { return _dbrngSpec; }
		    set { _dbrngSpec = value; }
	    }
    	
	    /// <summary>
	    /// This is static, so one sort field and one direction apply to every RcAdd at once. Set
	    /// both before sorting.
	    /// </summary>
	    protected static string _sortExpression = "Id";
	    /// <summary>
	    /// Configura a ordenação da pesquisa pelo campo especificado.
	    /// </summary>
	    public static string SortExpression {
		    get { return _sortExpression; }
		    set { _sortExpression = value; }
	    }

	    protected static System.Web.UI.WebControls.SortDirection _sortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
	    /// <summary>
	    /// Configura a ordenação da pesquisa pelo campo especificado.
	    /// </summary>
	    public static System.Web.UI.WebControls.SortDirection SortDirection {
		    get { return _sortDirection; }
		    set { _sortDirection = value; }
	    }

	    #endregion gets/sets

        /// <summary>
        /// Compares the arrays byte by byte, then by length; equal arrays give 0. A null pro gives
        /// 1; obj must be non-null. For example, {1,2} against {1,2} gives 0 and {1,2} against
        /// {1,3} gives -1, and Descending then turns -1 into 1.
        /// </summary>
        public int compareTo(byte[] obj, byte[] pro) {
            if (pro == null)
                return 1;
            int n = Math.Min(obj.Length, pro.Length);
            for (int i = 0; i < n; i++) {
                if (obj[i] != pro[i])
                    return obj[i].CompareTo(pro[i]);
            }
            return obj.Length.CompareTo(pro.Length);
        }

        #region IComparable Members

        public int CompareTo(object obj) {
		    // A null argument also fails this check and throws.
		    if(!(obj is RcAdd))
			    throw new InvalidCastException("This object is not of type RcAdd");
            
            int result;

		    // Any name not listed here falls back to the Id comparison.
		    switch(SortExpression) {
		        case "Id":
        			
			        // This record's Id must be non-null here.
			        result = this.Id.CompareTo(((RcAdd)obj).Id);
			        break;
		        case "Dbfs":
			        // A null blob on this instance gives -1 whatever the other record holds, and a
			        // null blob on the other record gives 1.
			        if(this.Dbfs == null)
                        result = -1;
			        else
                        result = compareTo(this.Dbfs, ((RcAdd)obj).Dbfs);
			        break;
		        case "Dbcharts":
			        if(this.Dbcharts == null)
                        result = -1;
			        else
                        result = compareTo(this.Dbcharts, ((RcAdd)obj).Dbcharts);
			        break;
		        case "Dblayout":
			        if(this.Dblayout == null)
                        result = -1;
			        else
                        result = compareTo(this.Dblayout, ((RcAdd)obj).Dblayout);
			        break;
		        case "DbxlsFile":
			        if(this.DbxlsFile == null)
                        result = -1;
			        else
                        result = compareTo(this.DbxlsFile, ((RcAdd)obj).DbxlsFile);
			        break;
		        case "DbhtmlFile":
			        if(this.DbhtmlFile == null)
                        result = -1;
			        else
                        result = compareTo(this.DbhtmlFile, ((RcAdd)obj).DbhtmlFile);
			        break;
		        case "DbrngSpec":
			        if(this.DbrngSpec == null)
                        result = -1;
			        else
                        result = compareTo(this.DbrngSpec, ((RcAdd)obj).DbrngSpec);
			        break;
		        default:
			        result = this.Id.CompareTo(((RcAdd)obj).Id);
			        break;
		    }

		    // Every result is negated when the direction is Descending, so Descending gives the
		    // reverse of the raw comparison and Ascending keeps it.
		    if(SortDirection == System.Web.UI.WebControls.SortDirection.Descending)
			    result *= -1;
            
		    return result;
	    }
    	
	    #endregion IComparable Members
    }
}
