/*
 * Orders RepTmp objects by one column at a time for IComparable sorting. CompareTo reads the
 * static SortExpression and SortDirection properties, which RepTmp.cs exposes over the two fields
 * here, so a caller sets both before sorting and every comparison in the process uses the same
 * choice. String columns use the string's own CompareTo, numeric and date columns use their struct
 * CompareTo, and byte-array columns go through the lowercase compareTo helper. The sign is flipped
 * at the end for descending order.
 */
using System;
using System.Web.UI.WebControls;
using DAL;

namespace DAL.Entity
{
public partial class RepTmp
{

    /// <summary>
    /// Column name that CompareTo switches on; it is shared by every RepTmp, so changing it changes
    /// the order for all later comparisons.
    /// </summary>
    protected static string _sortExpression = "Id";
    /// <summary>
    /// Ascending keeps the raw comparison result; Descending makes CompareTo negate it.
    /// </summary>
    protected static SortDirection _sortDirection = SortDirection.Ascending;

           
    /// <summary>
    /// Compares the arrays byte by byte, then by length; equal arrays give 0. A null pro gives 1;
    /// obj is read without a null check, so it must be set.
    /// </summary>
    public int compareTo(byte [] obj, byte [] pro)
    {
           // Checked before Math.Min so a null pro never reaches pro.Length; a null obj still
           // throws there.
           if(pro == null) return 1;
           int n = Math.Min(obj.Length, pro.Length);
           for(int i = 0; i < n; i++)
           {
               // The first differing byte decides, compared as unsigned values from 0 to 255:
               // {1,2,3} against {1,5} stops at index 1 and returns a negative number.
               if(obj[i] != pro[i]) return obj[i].CompareTo(pro[i]);
           }
           // All shared bytes are equal, so the shorter array sorts first: {1,2} against {1,2,0}
           // gives -1.
           return obj.Length.CompareTo(pro.Length);
    }

    /// <summary>
    /// The column and direction come from the static sort settings, not from arguments; before the
    /// direction flip, a negative result puts this object first.
    /// </summary>
    public int CompareTo(Object obj)
    {

        // A null argument also fails this test, so null throws InvalidCastException rather than
        // sorting first.
        if (!(obj is RepTmp))
            throw new InvalidCastException("This object is not of type RepTmp");

        int retValue;

        switch ( SortExpression ) 
        { 
               
            // Id has no null guard here, so a null Id on this object throws
            // NullReferenceException.
            case "Id":
            retValue = Id.CompareTo(((RepTmp)obj).Id); 
            break; 
                    
            case "DbVerNo":
            retValue = DbVerNo.CompareTo(((RepTmp)obj).DbVerNo); 
            break; 
                    
            case "DbVerName":
            // A null on this side gives -1 whatever the other value is; otherwise String.CompareTo
            // applies culture-sensitive rules.
            retValue = DbVerName == null ? -1 : DbVerName.CompareTo(((RepTmp)obj).DbVerName); 
            break; 
                    
            case "DbState":
            retValue = DbState.CompareTo(((RepTmp)obj).DbState); 
            break; 
                    
            case "DbTempFileName":
            retValue = DbTempFileName == null ? -1 : DbTempFileName.CompareTo(((RepTmp)obj).DbTempFileName); 
            break; 
                    
            case "DbTempFile":
            // A null on the other side gives 1 from compareTo.
            retValue = DbTempFile == null ? -1 : compareTo(DbTempFile, ((RepTmp)obj).DbTempFile); 
            break; 
                    
            case "DbCreDate":
            retValue = DbCreDate.CompareTo(((RepTmp)obj).DbCreDate); 
            break; 
                    
            case "DbSheetNum":
            retValue = DbSheetNum.CompareTo(((RepTmp)obj).DbSheetNum); 
            break; 
                    
            case "DbifCheckOut":
            retValue = DbifCheckOut.CompareTo(((RepTmp)obj).DbifCheckOut); 
            break; 
                    
            case "DbCheckOutBy":
            retValue = DbCheckOutBy == null ? -1 : DbCheckOutBy.CompareTo(((RepTmp)obj).DbCheckOutBy); 
            break; 
                    
            case "DbFullName":
            // This string column has no null guard, so a null DbFullName on this object throws.
            retValue = DbFullName.CompareTo(((RepTmp)obj).DbFullName); 
            break; 
                    
            case "DbRcIndexType":
            retValue = DbRcIndexType.CompareTo(((RepTmp)obj).DbRcIndexType); 
            break; 
                    
            case "DbTempFile1":
            retValue = DbTempFile1 == null ? -1 : compareTo(((RepTmp)obj).DbTempFile1, DbTempFile1); 
            break; 
                    
            case "Dblayout":
            retValue = Dblayout == null ? -1 : compareTo(((RepTmp)obj).Dblayout, Dblayout); 
            break; 
                    
            case "Dbfs":
            retValue = Dbfs == null ? -1 : compareTo(((RepTmp)obj).Dbfs, Dbfs); 
            break; 
                    
            case "Dbu1":
            retValue = Dbu1.CompareTo(((RepTmp)obj).Dbu1); 
            break; 
                    
            case "Dbu2":
            retValue = Dbu2.CompareTo(((RepTmp)obj).Dbu2); 
            break; 
                    
            case "Dbu3":
            retValue = Dbu3.CompareTo(((RepTmp)obj).Dbu3); 
            break; 
                    
            case "DbfillMode":
            retValue = DbfillMode.CompareTo(((RepTmp)obj).DbfillMode); 
            break; 
                    
            case "Dbfn":
            retValue = Dbfn.CompareTo(((RepTmp)obj).Dbfn); 
            break; 
                    
            case "Dbupg":
            retValue = Dbupg.CompareTo(((RepTmp)obj).Dbupg); 
            break; 
                    
            case "DbifPopup":
            retValue = DbifPopup.CompareTo(((RepTmp)obj).DbifPopup); 
            break; 
                    
            case "DbifUpdIndex":
            retValue = DbifUpdIndex.CompareTo(((RepTmp)obj).DbifUpdIndex); 
            break; 
                    
            case "DbifLockByExp":
            retValue = DbifLockByExp.CompareTo(((RepTmp)obj).DbifLockByExp); 
            break; 
                    
            case "DblockExpText":
            retValue = DblockExpText == null ? -1 : DblockExpText.CompareTo(((RepTmp)obj).DblockExpText); 
            break; 
                    
            case "DblockExp":
            retValue = DblockExp == null ? -1 : DblockExp.CompareTo(((RepTmp)obj).DblockExp); 
            break; 
                    
            case "DblockByDate":
            retValue = DblockByDate.CompareTo(((RepTmp)obj).DblockByDate); 
            break; 
                    
            case "DbenableSel":
            retValue = DbenableSel.CompareTo(((RepTmp)obj).DbenableSel); 
            break; 
                    
            case "DbrtPwd":
            retValue = DbrtPwd == null ? -1 : DbrtPwd.CompareTo(((RepTmp)obj).DbrtPwd); 
            break; 
                
            // Any other SortExpression, including null or a name in different case such as "id",
            // sorts by Id.
            default: 
            retValue = Id.CompareTo(((RepTmp)obj).Id); 
            break; 
        }

        // Example: Ids "a" and "b" give a negative result; with Descending it becomes positive, so
        // "b" sorts first. Equal values stay 0 in both directions.
        if(SortDirection == SortDirection.Descending) retValue *= -1;
        return retValue;

    }
}
}
