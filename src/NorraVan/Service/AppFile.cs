/*
 * Static slots holding one file, one directory and one bitmap for the whole process.
 */
using Android.Graphics;
using Java.IO;
using Android.Media;
namespace NorraVan.Service
{
    public static class AppFile
    {
        public static File _file;
        public static File _dir;
        public static Bitmap bitmap;
    }
}
