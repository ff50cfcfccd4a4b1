// Stand-in for Anti-Cheat Toolkit's ObscuredLong (CodeStage.AntiCheat, an asset-store package no registry serves):
// a drop-in long that keeps its value xor-masked with a crypto key in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredLong : IEquatable<ObscuredLong>
    {
        private long cryptoKey;
        private long hiddenValue;

        private ObscuredLong(long value)
        {
            // Every instance here masks its value with the one fixed DefaultKey, while the library
            // draws a random key for each instance.
            cryptoKey = (long)ObscuredKeys.DefaultKey;
            hiddenValue = value ^ cryptoKey;
        }

        public long GetDecrypted()
        {
            long bits = hiddenValue ^ cryptoKey;
            return bits;
        }

        public static implicit operator ObscuredLong(long value)
        {
            return new ObscuredLong(value);
        }

        public static implicit operator long(ObscuredLong value)
        {
            return value.GetDecrypted();
        }

        public bool Equals(ObscuredLong other)
        {
            return GetDecrypted().Equals(other.GetDecrypted());
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredLong && Equals((ObscuredLong)obj);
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
