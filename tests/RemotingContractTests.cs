/*
 * Checks that Token and CustomRemotingException keep their values through a BinaryFormatter round
 * trip in memory.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using LoginCommonDll;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Tests
{
    [TestClass]
    public class RemotingContractTests
    {
        private static T RoundTrip<T>(T o)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, o);
                // The stream is rewound to its start, or Deserialize would read from the end.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [TestMethod]
        public void TokenAndExceptionCrossSerialization()
        {
            Token token = RoundTrip(new Token(7, "admin", "tok"));
            Assert.AreEqual(7, token.Uid);
            Assert.AreEqual("admin", token.Username);
            Assert.AreEqual("tok", token.Tokenval);

            CustomRemotingException ex = RoundTrip(new CustomRemotingException("登录失败"));
            Assert.AreEqual("登录失败", ex.Error);
            // Message stays a fixed text whatever is passed in, while Error carries the given
            // text.
            Assert.AreEqual("自定义异常", ex.Message);
        }
    }
}
