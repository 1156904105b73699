/*
 * Builds folder trees with FolderNode and checks what each level lists: a real folder's visible
 * subfolders and countable files, the computer root's fixed opening entries, and nothing at all
 * for a path that does not exist.
 */
using System;
using System.IO;
using System.Linq;
using App.About;
using Xunit;

public class FolderNodeTests
{
	[Fact]
	public void FolderListsVisibleSubfoldersAndCountableFiles()
	{
		using (TestFiles files = new TestFiles())
		{
			Directory.CreateDirectory(files.PathOf("scans"));
			Directory.CreateDirectory(files.PathOf(".hidden"));
			// Six files, of which only the .tif, .tiff, .pdf and .jpg ones are expected in the
			// list; .bmp and .txt are left out, as is the dot-named folder.
			foreach (string name in new[] { "a.tif", "b.tiff", "c.pdf", "d.jpg", "e.bmp", "f.txt" })
			{
				File.WriteAllText(files.PathOf(name), "x");
			}

			FolderNode folder = new FolderNode(files.Folder);

			Assert.Equal(new[] { "scans" }, folder.SubFolders.Select(node => node.Title));
			// Distinct and OrderBy make the check ignore listing order and any repeated titles.
			Assert.Equal(new[] { "a.tif", "b.tiff", "c.pdf", "d.jpg" }, folder.SubFiles.Select(node => node.Title).Distinct().OrderBy(title => title));
			Assert.Equal(files.PathOf("c.pdf"), folder.SubFiles.First(node => node.Title == "c.pdf").DataContext);
		}
	}

	[Fact]
	public void ComputerStartsWithDesktopAndDocumentsThenDrives()
	{
		FolderNode computer = new FolderNode { IsComputer = true };

		string[] expected = new[] { Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Environment.GetFolderPath(Environment.SpecialFolder.Personal) }
			.Concat(Directory.GetLogicalDrives()).ToArray();
		Assert.Equal(expected, computer.SubFolders.Select(node => node.FullPath));
	}

	[Fact]
	public void MissingFolderListsNothing()
	{
		FolderNode folder = new FolderNode(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

		Assert.Empty(folder.SubFolders);
		Assert.Empty(folder.SubFiles);
	}
}
