/*
 * Splits each dictionary file with a listed extension into numbered files of at most 7000 words,
 * one word per line.
 */
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using System.IO;
using System.Linq;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    public static class FileProcessor
    {
        // Function to divide and create new dictionary files
        public static void ProcessFiles(string[] validDictionaryExtensions, string dictionaryFolderPath,
            string newFilesDirectoryPath)
        {
            foreach (string item in Directory.GetFiles(dictionaryFolderPath))
            {
                string fileExtension = Path.GetExtension(item);
                // Contains uses exact string equality, so the case of the extension must match the
                // list.
                if (validDictionaryExtensions.Contains(fileExtension))
                {
                    // Splits on spaces, tabs and line breaks and drops empty entries, then groups
                    // by index / 7000. For example, 15000 words give parts of 7000, 7000 and 1000,
                    // and an empty file gives no parts.
                    string[][] parts = File.ReadAllText(item)
                        .Split(new[] { ' ', '\t', '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries)
                        .Select((word, index) => new { word, index })
                        .GroupBy(x => x.index / 7000).Select(grp =>
                            grp.Select(x => x.word).ToArray())
                        .ToArray();
                    for (int i = 0; i < parts.Length; i++)
                    {
                        // Appends the part number to the source name, so words.dic yields
                        // words0.dic, words1.dic and so on.
                        File.WriteAllLines(Path.Combine(newFilesDirectoryPath, Path.GetFileNameWithoutExtension(item)+i+fileExtension), parts[i]);
                    }
                }
            }
        }
    }
}
