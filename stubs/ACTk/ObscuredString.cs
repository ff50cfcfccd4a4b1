// Stand-in for Anti-Cheat Toolkit's ObscuredString (CodeStage.AntiCheat, an asset-store package no registry serves):
// a drop-in string that keeps its characters xor-masked with a crypto key in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredString : IEquatable<ObscuredString>
    {
        private int cryptoKey;
        private char[] hiddenValue;

        private ObscuredString(string value)
        {
            cryptoKey = ObscuredKeys.DefaultKey;
            hiddenValue = Mask(value == null ? null : value.ToCharArray(), cryptoKey);
        }

        private static char[] Mask(char[] chars, int key)
        {
            if (chars == null)
            {
                return null;
            }
            char[] result = new char[chars.Length];
            for (int i = 0; i < chars.Length; i++)
            {
                result[i] = (char)(chars[i] ^ (char)(key >> (i % 4 * 8)));
            }
            return result;
        }

        /// <summary>
        /// This stub only unmasks the characters and gives null for a null value. Anti-Cheat
        /// Toolkit's own read also compares the result with a kept plain copy and reports a
        /// mismatch to ObscuredCheatingDetector while that detector runs.
        /// </summary>
        public string GetDecrypted()
        {
            char[] chars = Mask(hiddenValue, cryptoKey);
            return chars == null ? null : new string(chars);
        }

        public static implicit operator ObscuredString(string value)
        {
            return new ObscuredString(value);
        }

        public static implicit operator string(ObscuredString value)
        {
            return value.GetDecrypted();
        }

        public bool Equals(ObscuredString other)
        {
            return string.Equals(GetDecrypted(), other.GetDecrypted());
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredString && Equals((ObscuredString)obj);
        }

        public override int GetHashCode()
        {
            string value = GetDecrypted();
            return value == null ? 0 : value.GetHashCode();
        }

        public override string ToString()
        {
            return GetDecrypted();
        }
    }
}
