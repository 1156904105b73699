/*
 * Collects the files in one folder (not its subfolders) that match any of several patterns,
 * skipping patterns whose lookup throws.
 */
using System.Collections.Generic;
using System.IO;

public static class FileFinder
{
    public static IEnumerable<string> GetMatchingFiles(string path, IEnumerable<string> searchPatterns)
    {
        List<string> list = new List<string>();
        foreach (string text in searchPatterns)
        {
            try
            {
                // No duplicates are removed, so a file matched by two patterns is listed twice.
                list.AddRange(Directory.GetFiles(path, text));
            }
            catch { }
        }
        return list;
    }
}
