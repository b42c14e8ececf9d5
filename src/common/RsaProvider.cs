using System;
using System.Security.Cryptography;

namespace common
{
    /// <summary>
    /// The client's RSA key pair for the random-key handshake. Init makes a new pair for the
    /// session; the public half goes to the server in RqRandomKey, and the server's RpRandomKey
    /// comes back encrypted with it, so only this client can read the key (OAEP with SHA-1).
    /// </summary>
    public static class RsaProvider
    {
        private const int KEY_SIZE = 1024;

        private static RSA mRsa;

        public static void Init()
        {
            if (mRsa != null)
            {
                mRsa.Dispose();
            }
            mRsa = RSA.Create(KEY_SIZE);
        }

        /// <summary>
        /// The public key as DER SubjectPublicKeyInfo.
        /// </summary>
        public static byte[] PublicKey
        {
            get { return mRsa.ExportSubjectPublicKeyInfo(); }
        }

        public static byte[] Decrypt(byte[] encrypted)
        {
            return mRsa.Decrypt(encrypted, RSAEncryptionPadding.OaepSHA1);
        }
    }
}
