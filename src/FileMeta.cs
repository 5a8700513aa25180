/*
 * An immutable description of one gallery file: text ids for its name and hint, paths to the file
 * and its thumbnail, a song flag and a sort order. Properties have private setters, so values are
 * fixed by the constructor. CompareTo orders by Order ascending.
 */
using System;

namespace QuavaVan {
public class FileMeta : IComparable {
    private int id;
    private int fileNameTextId;
    private string localFilePath;
    private int order;
    private int hintTextId;
    private bool isSong;
    private string localFilePathForThumbnail;

    /// <summary>
    /// fileName is a text id stored as FileNameTextId, and filePath2 becomes the thumbnail path.
    /// The hint id defaults to 0, the thumbnail path to an empty string, and isSong to false.
    /// </summary>
    public FileMeta(int id, int fileName, string filePath, int order,
        int hintTextId = 0, string filePath2 = "", bool isSong = false) {
        Id = id;
        FileNameTextId = fileName;
        LocalFilePath = filePath;
        LocalFilePathForThumbnail = filePath2;
        Order = order;
        HintTextId = hintTextId;
        IsSong = isSong;
    }

    public int Id {
        get { return id; }
        private set { id = value; }
    }

    public int FileNameTextId {
        get { return fileNameTextId; }
        private set { fileNameTextId = value; }
    }

    public string LocalFilePath {
        get { return localFilePath; }
        private set { localFilePath = value; }
    }

    public int Order {
        get { return order; }
        private set { order = value; }
    }

    public int HintTextId {
        get { return hintTextId; }
        private set { hintTextId = value; }
    }

    public bool IsSong {
        get { return isSong; }
        private set { isSong = value; }
    }

    public string LocalFilePathForThumbnail {
        get { return localFilePathForThumbnail; }
        private set { localFilePathForThumbnail = value; }
    }

    /// <summary>
    /// Compares Order only, so for orders 3 and 5 the result is -1, and equal orders return 0
    /// whatever the other fields hold. If obj is null or not a FileMeta, meta is null and reading
    /// meta.Order throws a NullReferenceException.
    /// </summary>
    public int CompareTo(object obj) {
        FileMeta meta = obj as FileMeta;
        if (Order < meta.Order) {
            return -1;
        }
        if (Order > meta.Order) {
            return 1;
        }
        return 0;
    }
}
}
