/*
 * Round-trips 5003 UTF-8 bytes, mostly repeated 'a', through GZip, expecting a smaller packed
 * form.
 */
using Xunit;

public class GZipTests
{
    [Fact]
    public void UnzipGivesBackWhatZipPacked()
    {
        byte[] data = System.Text.Encoding.UTF8.GetBytes(new string('a', 5000) + "end");
        byte[] packed = GZip.zip(data);
        Assert.True(packed.Length < data.Length);
        Assert.Equal(data, GZip.unzip(packed));
    }
}
