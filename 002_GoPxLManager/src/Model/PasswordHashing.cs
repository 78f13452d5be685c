/*
 * Derives and checks the password hashes kept in GoPxLConfig. GenerateSaltBase64 makes a random
 * salt, and Hash turns a password and that salt into a Base64 PBKDF2 digest. Verify recomputes the
 * digest from the stored salt and compares it with the stored hash.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace GoPxLManager.Model
{
    // PBKDF2-SHA256 with 600K iterations.
    public static class PasswordHashing
    {
        private const int SaltBytes = 16;
        private const int HashBytes = 32;
        /// <summary>
        /// Changing this or HashBytes makes every stored PasswordHash stop verifying.
        /// </summary>
        private const int Iterations = 600_000;

        public static string GenerateSaltBase64()
        {
            var salt = new byte[SaltBytes];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            return Convert.ToBase64String(salt);
        }

        public static string Hash(string password, string saltBase64)
        {
            if (password is null) throw new ArgumentNullException(nameof(password));
            if (string.IsNullOrEmpty(saltBase64)) throw new ArgumentException("Salt is required.", nameof(saltBase64));

            var saltBytes = Convert.FromBase64String(saltBase64);
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, saltBytes, Iterations, HashAlgorithmName.SHA256))
            {
                // The 32 bytes encode to a 44-character Base64 string, the form stored in
                // PasswordHash.
                return Convert.ToBase64String(pbkdf2.GetBytes(HashBytes));
            }
        }

        public static bool Verify(string password, GoPxLConfig config)
        {
            if (password is null || config is null) return false;
            // With no stored hash or salt, every password is rejected.
            if (string.IsNullOrEmpty(config.PasswordHash) || string.IsNullOrEmpty(config.PasswordSalt)) return false;
            string computed;
            try
            {
                computed = Hash(password, config.PasswordSalt);
            }
            catch (Exception)
            {
                // Corrupted salt in config - treat as non-match rather than crashing
                return false;
            }
            return ConstantTimeEquals(computed, config.PasswordHash);
        }

        private static bool ConstantTimeEquals(string a, string b)
        {
            // Every character is XORed in without an early exit, so the time taken does not depend
            // on where the strings first differ; only a length mismatch returns early.
            if (a is null || b is null || a.Length != b.Length) return false;
            int diff = 0;
            for (var i = 0; i < a.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }
    }
}
