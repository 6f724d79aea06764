/*
 * Lets an error text survive serialization: the ordinary constructor stores it, GetObjectData
 * writes it under "Error", and the serialization constructor reads it back.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Services;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
namespace LoginCommonDll
{
	/// <summary>
	/// CustomRemotingException 的摘要说明。
	/// </summary>
	[Serializable]
	public class CustomRemotingException:Exception,ISerializable
	{
		private string _error;
		/// <summary>
		/// The base message is always the same fixed text, so the specific error is only available
		/// through Error.
		/// </summary>
		public CustomRemotingException(string error):base("自定义异常")
		{
			_error = error;
		}
		public CustomRemotingException(SerializationInfo info, StreamingContext context):base(info, context)
		{
			_error = info.GetString("Error");
		}
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Error", _error, typeof(string));
			base.GetObjectData(info, context);
		}
		public string Error
		{
			get
			{
				return _error;
			}
		}
	}
}
