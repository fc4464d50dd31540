/// <summary>
/// Encrypt XORs val with other, then shifts left by the shared mMagic; decrypt shifts right, then
/// XORs. Example with magic 2, val 5, other 3: 5^3=6, 6&lt;&lt;2=24; 24&gt;&gt;2=6, 6^3=5.
/// </summary>
public class Encryptor
{
    private static int mMagic = 0;
    
    public static void setMagic(int magic)
    {
        Encryptor.mMagic = magic;
    }
    
    public static int getEncryptInt32(int val, long other)
    {
        return (int)getEncryptInt64(val, other);
    }
    
    public static int getDecryptInt32(int val, long other)
    {
        return (int)getDecryptInt64(val, other);
    }
    
    public static long getEncryptInt64(long val, long other)
    {
        return ((val ^ other) << mMagic);
    }
    
    public static long getDecryptInt64(long val, long other)
    {
        return (val >> mMagic) ^ other;
    }
}
