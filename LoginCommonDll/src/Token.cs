/*
 * Holds a user's identity and session values as a serializable object. Implementing
 * ILogicalThreadAffinative lets an instance placed in the remoting CallContext flow along with
 * remote calls. Every field is exposed through a plain get/set property with no checks.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Services;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;
namespace LoginCommonDll
{
    /// <summary>
    /// Token 的摘要说明。
    /// </summary>
    [Serializable]
    public class Token:
        ILogicalThreadAffinative
    {
        private int _uid;
        private string _username;
        private string _tokenval;
        private DateTime _secrect;
        private int _maxcount;

        /// <summary>
        /// Leaves every field at its default (0, null or DateTime.MinValue) for callers that fill
        /// in the properties afterward.
        /// </summary>
        public Token()
        {
        }
        /// <summary>
        /// Sets only the id, name and token value; Secrect stays DateTime.MinValue and Maxcount
        /// stays 0 until they are assigned.
        /// </summary>
        public Token(int uid, string username, string tokenval)
        {
            _uid = uid;
            _username = username;
            _tokenval = tokenval;
           
        }
        public int Uid
        {
            get
            {
                return _uid;
            }
            set
            {
                _uid = value;
            }
        }
        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }

        }
        public string Tokenval
        {
            get
            {
                return _tokenval;
            }
            set
            {
                _tokenval = value;
            }

        }
        public DateTime Secrect
        {
            get
            {
                return _secrect;
            }
            set
            {
                _secrect = value;
            }

        }
        public int Maxcount
        {
            get
            {
                return _maxcount;
            }
            set
            {
                _maxcount = value;
            }

        } 
    }
}
