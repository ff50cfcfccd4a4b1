// Stand-in for Anti-Cheat Toolkit's ObscuredFloat (CodeStage.AntiCheat, an asset-store package no registry serves):
// a drop-in float that keeps its value xor-masked with a crypto key in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredFloat : IEquatable<ObscuredFloat>
    {
        private int cryptoKey;
        private int hiddenValue;

        private ObscuredFloat(float value)
        {
            cryptoKey = ObscuredKeys.DefaultKey;
            hiddenValue = BitConverter.SingleToInt32Bits(value) ^ cryptoKey;
        }

        /// <summary>
        /// This stub only removes the mask from the bits. Anti-Cheat Toolkit's own read also
        /// compares the value with a kept plain copy and reports a mismatch to
        /// ObscuredCheatingDetector while that detector runs.
        /// </summary>
        public float GetDecrypted()
        {
            int bits = hiddenValue ^ cryptoKey;
            return BitConverter.Int32BitsToSingle(bits);
        }

        public void RandomizeCryptoKey()
        {
            float value = GetDecrypted();
            cryptoKey = ObscuredKeys.Next();
            hiddenValue = BitConverter.SingleToInt32Bits(value) ^ cryptoKey;
        }

        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat value)
        {
            return value.GetDecrypted();
        }

        public bool Equals(ObscuredFloat other)
        {
            return GetDecrypted().Equals(other.GetDecrypted());
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredFloat && Equals((ObscuredFloat)obj);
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
