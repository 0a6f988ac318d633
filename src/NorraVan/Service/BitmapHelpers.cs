using Android.Graphics;

namespace NorraVan.Service
{
    public static class BitmapHelpers
    {
        /// <summary>
        /// Returns a bitmap subsampled to roughly fit width by height; a zero or negative limit
        /// disables that side's check.
        /// </summary>
        public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
        {
            // First we get the the dimensions of the file on disk
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(fileName, options);

            // Next we calculate the ratio that we need to resize the image by
            // in order to fit the requested dimensions.
            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;

            if (outHeight > height && height > 0 || outWidth > width && width > 0)
            {
                // Integer division decides the factor: a 4000x3000 file with height 1000 gives
                // 3000/1000 = 3. The decoder may round it down to a power of two. A disabled
                // limit is not divided by; the other one decides.
                inSampleSize = outWidth > outHeight && height > 0 || width <= 0
                                   ? outHeight / height
                                   : outWidth / width;
            }

            // Now we will load the image and have BitmapFactory resize it for us.
            options.InSampleSize = inSampleSize;
            options.InJustDecodeBounds = false;
            Bitmap resizedBitmap = BitmapFactory.DecodeFile(fileName, options);

            return resizedBitmap;
        }
    }
}
