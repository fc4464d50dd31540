// Stand-in for the Unity build of ZXing (BarcodeReader on Color32[], BarcodeWriter to Color32[]), handing on to the ZXing.Net package.
using UnityEngine;

namespace ZXing
{
    public class BarcodeReader : BarcodeReaderGeneric
    {
        public Result Decode(Color32[] pixels, int width, int height)
        {
            var rgba = new byte[pixels.Length * 4];
            for (int i = 0; i < pixels.Length; i++) { var c = pixels[i]; rgba[i * 4] = c.r; rgba[i * 4 + 1] = c.g; rgba[i * 4 + 2] = c.b; rgba[i * 4 + 3] = c.a; }
            return Decode(rgba, width, height, RGBLuminanceSource.BitmapFormat.RGBA32);
        }
    }

    // Pixel (x, y) of the code is Color32[y * width + x]: black on white.
    public class BarcodeWriter : BarcodeWriterGeneric
    {
        public Color32[] Write(string contents)
        {
            var m = Encode(contents);
            var px = new Color32[m.Width * m.Height];
            for (int y = 0; y < m.Height; y++)
                for (int x = 0; x < m.Width; x++)
                    px[y * m.Width + x] = m[x, y] ? new Color32(0, 0, 0, 255) : new Color32(255, 255, 255, 255);
            return px;
        }
    }
}
