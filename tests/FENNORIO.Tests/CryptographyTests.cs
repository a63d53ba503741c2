using System.IO;
using System.Text;
using FENNORIO.Security;
using Xunit;

namespace FENNORIO.Tests
{
    public class CryptographyTests
    {
        [Fact]
        public void EncryptedFileIsReadBackAsWritten()
        {
            // As WriteWorkspaceToDisk stores a workspace and OpenWorkspace reads it back.
            byte[] plain = Encoding.UTF8.GetBytes("<Workspace><Dashboard Name=\"Tab 1\" /></Workspace>");
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, Cryptography.Encrypt(plain));

                Assert.NotEqual(plain, File.ReadAllBytes(path));
                Assert.Equal(plain, Cryptography.Decrypt(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
