using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace RadeonPro
{
    public partial class BaseForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds the entries of the site's change log to the update history. Returns how many
        /// entries are still unseen, announced in a balloon that opens the history, or -1 when the
        /// change log cannot be read.
        /// </summary>
        private int checkProfileUpdates()
        {
            HttpDownloader downloader = new HttpDownloader();
            downloader.UserAgent = BuildUserAgent();
            downloader.SetUrl("http://" + RadeonProSite + "/changelog.xml");

            int unseen;

            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.LoadXml(downloader.DownloadString("GET"));

                unseen = new UpdateHistory(_radeonProLocalData).AddUpdates(xDoc);
            }
            catch
            {
                return -1;
            }

            if (unseen > 0)
            {
                this.notify_tray.Tag = TAG_TIP_CHANGELOGS;
                this.notify_tray.ShowBalloonTip(10000, my_lang["update.notification_title"], string.Format(my_lang["update.changelogs_msg"], unseen), ToolTipIcon.Info);
            }

            return unseen;
        }

        /// <summary>
        /// Downloads the files of a self-update into the local data folder on a pool thread,
        /// reporting to the progress form, then hands over to CloseDownloadFormAndStartUpdate.
        /// </summary>
        private class SelfUpdateContext
        {
            public BaseForm Owner;
            public string ComputerId;

            public void DownloadFiles(object state)
            {
                UpdateFileList files = (UpdateFileList)((object[])state)[0];
                ProgressForm progressForm = (ProgressForm)((object[])state)[1];

                progressForm.loadedEvent.WaitOne();

                int index = 0;

                foreach (UpdateFile file in files)
                {
                    int fileIndex = index++;

                    HttpDownloader downloader = new HttpDownloader();
                    downloader.UserAgent = BuildUserAgent();
                    downloader.Trigger = progressForm.cancelEvent;
                    downloader.SetUrl(file.Url);
                    downloader.AddDownloadCallBack(delegate(string name, int size)
                    {
                        Owner.UpdateInfo_UpdateDownloadInfo(name, fileIndex, size);
                    });

                    if (downloader.DownloadFile("GET", Path.Combine(RadeonProLocalData, file.Name)) == -1)
                    {
                        // A failed file acts as the Cancel button, so nothing is launched.
                        if (!progressForm.cancelEvent.WaitOne(0, false))
                        {
                            progressForm.Invoke(new MethodInvoker(progressForm.Close));
                        }
                        break;
                    }
                }

                Owner.BeginInvoke(new MethodInvoker(delegate
                {
                    Owner.CloseDownloadFormAndStartUpdate(progressForm, files);
                }));
            }
        }
    }
}
