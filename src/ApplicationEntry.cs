/*
 * Holds one detected application's id, names, folder and executable paths. CreateImageList turns
 * those paths into a 32x32, 32-bit ImageList. It asks NativeMethods for each file's large icon and
 * falls back to an embedded default picture when none comes back. Entries compare and hash by Id
 * alone, so any dictionary or set of entries treats two entries with the same Id as one.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RadeonPro;

public sealed class ApplicationEntry
{
    public int Id;
    public string Name;
    public string DisplayName;
    public string InstallFolder;
    /// <summary>
    /// CreateImageList needs this set before it is called, because the parameterless constructor
    /// leaves it null.
    /// </summary>
    public List<string> IconPaths;
    public string Remark;
    public string Category;

    public ApplicationEntry()
    {
        Name = DisplayName = InstallFolder = string.Empty;
    }

    public ApplicationEntry(int id, string name, List<string> iconPaths)
    {
        Id = id;
        Name = name;
        DisplayName = InstallFolder = string.Empty;
        IconPaths = iconPaths;
    }

    public ImageList CreateImageList()
    {
        ImageList images = new ImageList();
        images.ImageSize = new Size(32, 32);
        images.ColorDepth = ColorDepth.Depth32Bit;

        // Adds one image per path, in the same order, so image index i belongs to IconPaths[i].
        foreach (string path in IconPaths)
        {
            Icon icon = NativeMethods.GetAppIconLarge(path);
            if (icon == null)
            {
                Stream stream = BaseForm.GetEmbeddedFile("RadeonPro.default-app-icon.png");
                // The list keeps a copy, as the loaded image needs its stream while it lives.
                Image image = Image.FromStream(stream);
                images.Images.Add(new Bitmap(image));
                image.Dispose();
                stream.Close();
            }
            else
            {
                images.Images.Add(icon);
            }
        }

        return images;
    }

    /// <summary>
    /// Equality compares only Id, and so does the hash code.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is ApplicationEntry)
        {
            return ((ApplicationEntry)obj).Id == Id;
        }
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        return Id;
    }

    public override string ToString()
    {
        return Name;
    }
}
