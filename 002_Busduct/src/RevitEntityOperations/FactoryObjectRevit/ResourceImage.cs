/*
 * Loads an embedded icon by file name into a BitmapImage. For example, "btn_question_32x32.png" is
 * read from resource "DorvaLia.Images.Icons.btn_question_32x32.png", and the image is fully read
 * before the stream is disposed.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;

namespace DorvaLia
{
    public static class ResourceImage
    {
        public static BitmapImage GetIcon(string name)
        {
            using System.IO.Stream stream = ResourceAssembly.GetAssembly()
                .GetManifestResourceStream(ResourceAssembly.GetNamespace() + "Images.Icons." + name);
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad; // читаем поток сразу, чтобы его можно было закрыть
            image.StreamSource = stream;
            image.EndInit();
            return image;
        }
    }
}
