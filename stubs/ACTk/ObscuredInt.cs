// Stand-in for Anti-Cheat Toolkit's ObscuredInt (CodeStage.AntiCheat, an asset-store package no registry serves):
// a drop-in int that keeps its value xor-masked with a crypto key in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt : IEquatable<ObscuredInt>
    {
        private int cryptoKey;
        private int hiddenValue;

        private ObscuredInt(int value)
        {
            cryptoKey = ObscuredKeys.DefaultKey;
            hiddenValue = value ^ cryptoKey;
        }

        /// <summary>
        /// This stub only removes the mask. Anti-Cheat Toolkit's own read also compares the value
        /// with a kept plain copy and reports a mismatch to ObscuredCheatingDetector while that
        /// detector runs.
        /// </summary>
        public int GetDecrypted()
        {
            int bits = hiddenValue ^ cryptoKey;
            return bits;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.GetDecrypted();
        }

        public static ObscuredInt operator ++(ObscuredInt input)
        {
            int value = input.GetDecrypted();
            value++;
            return new ObscuredInt(value);
        }

        public static ObscuredInt operator --(ObscuredInt input)
        {
            int value = input.GetDecrypted();
            value--;
            return new ObscuredInt(value);
        }

        public bool Equals(ObscuredInt other)
        {
            return GetDecrypted().Equals(other.GetDecrypted());
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredInt && Equals((ObscuredInt)obj);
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
