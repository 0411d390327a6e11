/*
 * Reads patch.zip through ArchiveExtractor and checks the entry names in archive order, a folder
 * entry included. It then reads the third entry as text and the first entry into a larger buffer.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace DorvaNo
{
	public class ArchiveExtractorTests
	{
		[Fact]
		public void ReadsStoredDeflatedAndFolderEntriesWithinTheirWindows()
		{
			var entries = new ArchiveExtractor(File.OpenRead("patch.zip")).Entries;
			Assert.Equal(new[] { "readme.txt", "data/", "data/notes.txt" }, entries.Select(entry => entry.Name));
			Assert.Equal("Notes of the new version, notes of the new version.\n", new StreamReader(entries[2].Data).ReadToEnd());
			var buffer = new byte[100];
			// Asking for 100 bytes returns only 24, so each entry's Data stream ends at that
			// entry's own length. The rest of the buffer stays zero, which the TrimEnd below
			// removes.
			Assert.Equal(24, entries[0].Data.Read(buffer, 0, 100));
			Assert.Equal("Installed by the patch.\n", System.Text.Encoding.ASCII.GetString(buffer).TrimEnd('\0'));
		}
	}
}
