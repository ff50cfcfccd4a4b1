// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat, an asset-store package no registry serves): the source of
// the crypto keys that the obscured types mask their values with. Seeded, so runs repeat.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    internal static class ObscuredKeys
    {
        private static readonly System.Random random = new System.Random(0x5A17);
        private static readonly object gate = new object();

        public const int DefaultKey = 0x2F8A61C3;

        public static int Next()
        {
            lock (gate)
            {
                return random.Next(1, int.MaxValue);
            }
        }
    }
}
