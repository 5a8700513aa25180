/// <summary>
/// One file to download: its bundle name, checksum, packed and unpacked sizes, file name and the
/// resource package it belongs to (null for the main bundle folder). It stands in the global
/// namespace, where the download pages find it; files that use System.IO's FileInfo name it fully.
/// </summary>
public class FileInfo
{
	public FileInfo(string name, string crc, int fileSize, int uncompressedFileSize, string fileName, string packageName)
	{
		this.Name = name;
		this.Crc = crc;
		this.FileSize = fileSize;
		this.UncompressedFileSize = uncompressedFileSize;
		this.FileName = fileName;
		this.PackageName = packageName;
	}

	public string Name { get; private set; }

	public string Crc { get; private set; }

	public int FileSize { get; private set; }

	public int UncompressedFileSize { get; private set; }

	public string FileName { get; private set; }

	public string PackageName { get; private set; }
}
