// Stand-in for Anti-Cheat Toolkit's ObscuredBool (CodeStage.AntiCheat, an asset-store package no registry serves):
// a drop-in bool that keeps its value xor-masked with a crypto key in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredBool : IEquatable<ObscuredBool>
    {
        private int cryptoKey;
        private int hiddenValue;

        private ObscuredBool(bool value)
        {
            cryptoKey = ObscuredKeys.DefaultKey;
            hiddenValue = (value ? 1 : 0) ^ cryptoKey;
        }

        /// <summary>
        /// This stub only unmasks the value. Anti-Cheat Toolkit's own read also compares it with a
        /// kept plain copy and reports a mismatch to ObscuredCheatingDetector while that detector
        /// runs.
        /// </summary>
        public bool GetDecrypted()
        {
            int bits = hiddenValue ^ cryptoKey;
            return bits != 0;
        }

        public void RandomizeCryptoKey()
        {
            bool value = GetDecrypted();
            cryptoKey = ObscuredKeys.Next();
            hiddenValue = (value ? 1 : 0) ^ cryptoKey;
        }

        public static implicit operator ObscuredBool(bool value)
        {
            return new ObscuredBool(value);
        }

        public static implicit operator bool(ObscuredBool value)
        {
            return value.GetDecrypted();
        }

        public bool Equals(ObscuredBool other)
        {
            return GetDecrypted().Equals(other.GetDecrypted());
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredBool && Equals((ObscuredBool)obj);
        }

        public override int GetHashCode()
        {
            return GetDecrypted().GetHashCode();
        }

        public override string ToString()
        {
            return GetDecrypted().ToString();
        }
    }
}
