// Stand-in for Anti-Cheat Toolkit's ObscuredByte (CodeStage.AntiCheat, an asset-store package no registry serves):
// a drop-in byte that keeps its value xor-masked with a crypto key in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredByte : IEquatable<ObscuredByte>
    {
        private int cryptoKey;
        private int hiddenValue;

        private ObscuredByte(byte value)
        {
            cryptoKey = ObscuredKeys.DefaultKey;
            hiddenValue = value ^ cryptoKey;
        }

        /// <summary>
        /// This stub only removes the mask. Anti-Cheat Toolkit's own read also checks the result
        /// against a kept plain copy and reports a mismatch to ObscuredCheatingDetector while that
        /// detector runs.
        /// </summary>
        public byte GetDecrypted()
        {
            int bits = hiddenValue ^ cryptoKey;
            return (byte)bits;
        }

        public static implicit operator ObscuredByte(byte value)
        {
            return new ObscuredByte(value);
        }

        public static implicit operator byte(ObscuredByte value)
        {
            return value.GetDecrypted();
        }

        public static ObscuredByte operator ++(ObscuredByte input)
        {
            byte value = input.GetDecrypted();
            value++;
            return new ObscuredByte(value);
        }

        public static ObscuredByte operator --(ObscuredByte input)
        {
            byte value = input.GetDecrypted();
            value--;
            return new ObscuredByte(value);
        }

        public bool Equals(ObscuredByte other)
        {
            return GetDecrypted().Equals(other.GetDecrypted());
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredByte && Equals((ObscuredByte)obj);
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
