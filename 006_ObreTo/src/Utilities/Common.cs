using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Mivora.Common.CommonObject;
using Mivora.Common.PrintService;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Immagini da inviare al server: intestazione dell'officina e disegno del certificato di conformità
    /// </summary>
    public static class Common
    {
        public static StreamFile GetHeaderStreamFile(HeaderImage header)
        {
            return new StreamFile(header.Filename, File.OpenRead(header.FullFileName));
        }

        /// <summary>
        /// Salva in png il disegno del canvas
        /// </summary>
        public static void SaveCanvas(int width, int height, Visual canvas, int dpi, string path)
        {
            using (var fs = File.Create(path))
            {
                CanvasToPng(width, height, canvas, dpi).Save(fs);
            }
        }

        /// <summary>
        /// Il disegno del canvas in png, col nome dell'immagine del certificato
        /// </summary>
        public static StreamFile SendCanvas(int width, int height, Visual canvas, int dpi, int idCertificato)
        {
            var ms = new MemoryStream();
            CanvasToPng(width, height, canvas, dpi).Save(ms);
            ms.Position = 0;
            return new StreamFile(idCertificato + ".png", ms);
        }

        private static PngBitmapEncoder CanvasToPng(int width, int height, Visual canvas, int dpi)
        {
            var rtb = new RenderTargetBitmap(width, height, dpi, dpi, PixelFormats.Pbgra32);
            rtb.Render(canvas);
            var png = new PngBitmapEncoder();
            png.Frames.Add(BitmapFrame.Create(rtb));
            return png;
        }
    }
}
