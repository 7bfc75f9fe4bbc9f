/*
 * Fetches a game's cover and banner images from the site into the local Thumbnails folder, reusing
 * files already there, and makes resized and cropped banner copies. CreateThumbnails runs the
 * cover step, then runs the banner step unless the shared cancel event is set. It then reports
 * through the completed callback and signals doneEvent. After one failed download, each step
 * retries once with the id lowered by 10, so a returned path can name a different id than the one
 * requested. CropImage and DimImage are standalone helpers that return new bitmaps owned by the
 * caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using RadeonPro;

internal sealed class ThumbnailGenerator
{
    public ThumbnailGenerator()
    {
    }

    /// <summary>
    /// doneEvent is set on every normal return; a null cancelEvent would throw before it is set.
    /// </summary>
    public static void CreateThumbnails(int gameId, out string coverPath, out string bannerPath, CancelEventHandler completed, ManualResetEvent cancelEvent, ManualResetEvent doneEvent)
    {
        coverPath = string.Empty;
        // If DownloadCover throws, coverPath stays empty. If DownloadBanner throws, coverPath
        // keeps the cover's path. Either way, bannerPath becomes empty.
        try
        {
            coverPath = DownloadCover(gameId, cancelEvent);
            if (!cancelEvent.WaitOne(0, false))
            {
                bannerPath = DownloadBanner(gameId, cancelEvent);
            }
            else
            {
                bannerPath = string.Empty;
            }
        }
        catch
        {
            bannerPath = string.Empty;
        }

        if (completed != null)
        {
            // The game id is passed as the sender, and Cancel tells whether the cancel event was
            // set by the time both steps ended.
            completed(gameId, new CancelEventArgs(cancelEvent.WaitOne(0, false)));
        }

        doneEvent.Set();
    }

    private static string DownloadBanner(int gameId, ManualResetEvent cancelEvent)
    {
        string folder = Path.Combine(BaseForm.RadeonProLocalData, "Thumbnails");
        bool firstTry = true;

        // After a successful download the loop runs again, and the cached-files check below
        // returns the path; that check is the only success exit.
        while (true)
        {
            string filepath = Path.Combine(folder, string.Format("{0}_banner.jpg", gameId));

            // All three files must exist; if any one is missing, the banner is downloaded again
            // and every copy is rewritten.
            if (File.Exists(filepath) &&
                File.Exists(filepath.Replace("_banner.", "_banner_thumb.")) &&
                File.Exists(filepath.Replace("_banner.", "_banner_crop.")))
            {
                return filepath;
            }

            string url = string.Format("http://{0}/banners/{1}.jpg", BaseForm.RadeonProSite, gameId);
            HttpDownloader downloader = new HttpDownloader();
            downloader.SetUrl(url);

            // On a failed download, the id minus 10 is tried once; cancellation ends the attempt
            // with an empty path.
            if (downloader.DownloadFile("GET", filepath) == -1 || cancelEvent.WaitOne(0, false))
            {
                if (!cancelEvent.WaitOne(0, false) && firstTry)
                {
                    firstTry = false;
                    gameId -= 10;
                    continue;
                }
                return string.Empty;
            }

            // The file is read into memory, which the image needs while it lives, so the same
            // file can be overwritten.
            Stream stream = new MemoryStream(File.ReadAllBytes(filepath));
            using (Image original = Image.FromStream(stream))
            {
                using (Image thumbnail = original.GetThumbnailImage(655, 371, null, IntPtr.Zero))
                {
                    // The thumbnail overwrites the downloaded file, so the same 655x371 image is
                    // stored at both the banner path and the _banner_thumb path.
                    thumbnail.Save(filepath, ImageFormat.Jpeg);
                    thumbnail.Save(Path.Combine(Path.GetDirectoryName(filepath), Path.GetFileName(filepath).Replace("_banner.", "_banner_thumb.")), ImageFormat.Jpeg);
                    // Crops a 409x211 region starting at (220,41) of the 655x371 thumbnail.
                    using (Image cropped = CropImage(thumbnail, new Rectangle(220, 41, 409, 211)))
                    {
                        cropped.Save(Path.Combine(Path.GetDirectoryName(filepath), Path.GetFileName(filepath).Replace("_banner.", "_banner_crop.")), ImageFormat.Jpeg);
                    }
                }
            }
        }
    }

    public static Image CropImage(Image source, Rectangle area)
    {
        // Any part of area that lies outside source stays transparent in the result.
        Bitmap result = new Bitmap(area.Width, area.Height);
        using (Graphics g = Graphics.FromImage(result))
        {
            g.DrawImage(source, 0, 0, area, GraphicsUnit.Pixel);
        }
        return result;
    }

    public static Image DimImage(Image source, float amount)
    {
        Bitmap result = new Bitmap(source.Width, source.Height);
        using (Graphics g = Graphics.FromImage(result))
        {
            g.DrawImage(source, new Rectangle(0, 0, result.Width, result.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
            // amount sets the alpha of the black overlay: 0.5 gives (int)127.5 = 127. Values
            // outside 0..1 give an alpha outside 0..255, which Color.FromArgb rejects.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb((int)(255 * amount), Color.Black)))
            {
                g.FillRectangle(brush, 0, 0, source.Width, source.Height);
            }
        }
        return result;
    }

    private static string DownloadCover(int gameId, ManualResetEvent cancelEvent)
    {
        string folder = Path.Combine(BaseForm.RadeonProLocalData, "Thumbnails");
        bool firstTry = true;

        while (true)
        {
            string filepath = Path.Combine(folder, string.Format("{0}_cover.jpg", gameId));
            HttpDownloader downloader;
            // The inner loop repeats only after a download that succeeded and was not cancelled,
            // so its next pass finds the file and returns it.
            do
            {
                if (File.Exists(filepath))
                {
                    return filepath;
                }

                string url = string.Format("http://{0}/covers/{1}.jpg", BaseForm.RadeonProSite, gameId);
                downloader = new HttpDownloader();
                downloader.Trigger = cancelEvent;
                downloader.SetUrl(url);
            }
            while (downloader.DownloadFile("GET", filepath) != -1 && !cancelEvent.WaitOne(0, false));

            // For example, if id 1234 fails, id 1224 is tried next; a second failure or a cancel
            // returns an empty path.
            if (cancelEvent.WaitOne(0, false) || !firstTry)
            {
                break;
            }

            firstTry = false;
            gameId -= 10;
        }

        return string.Empty;
    }
}
