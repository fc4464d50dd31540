// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat): obscured types hold their plain value; detectors start and never fire.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt : IEquatable<ObscuredInt>
    {
        int value;
        /// <summary>
        /// Does nothing and the value is stored in plain form, whereas the toolkit encrypts
        /// obscured values with the key.
        /// </summary>
        public static void SetNewCryptoKey(int newKey) { }
        public static implicit operator ObscuredInt(int v) { return new ObscuredInt { value = v }; }
        public static implicit operator int(ObscuredInt o) { return o.value; }
        public bool Equals(ObscuredInt o) { return value == o.value; }
        public override bool Equals(object o) { return o is ObscuredInt i && Equals(i); }
        public override int GetHashCode() { return value.GetHashCode(); }
        public override string ToString() { return value.ToString(); }
    }

    [Serializable]
    public struct ObscuredLong
    {
        long value;
        public static void SetNewCryptoKey(long newKey) { }
        public static implicit operator ObscuredLong(long v) { return new ObscuredLong { value = v }; }
        public static implicit operator long(ObscuredLong o) { return o.value; }
        public override string ToString() { return value.ToString(); }
    }
}

namespace CodeStage.AntiCheat.Detectors
{
    public static class SpeedHackDetector
    {
        /// <summary>
        /// The callback is never called, unlike the toolkit, which runs checks.
        /// </summary>
        public static void StartDetection(Action detectionCallback, float checkInterval) { }
    }

    public static class ObscuredCheatingDetector
    {
        public static void StartDetection(Action detectionCallback) { }
    }
}
