/*
 * Checks AlbevelConfigFile against real temporary files: lookups by whole first word, unchanged
 * lines kept on save, and a missing file.
 */
using System.IO;
using QuavoDex;
using Xunit;

namespace tests
{
    public class AlbevelConfigFileTests
    {
        [Fact]
        public void SaveKeepsCommentsAndOtherLines()
        {
            string path = Path.GetTempFileName();
            // The comment line, blank line and tab-indented key test that findLine skips # lines
            // and trims before splitting; "eh" must not match "eh_key".
            File.WriteAllText(path, "# eh_key commented\n\nother  a b\n\teh_key old\n");
            AlbevelConfigFile conf = new AlbevelConfigFile(path);
            Assert.Equal("old", conf.getValue("eh_key"));
            Assert.Equal("a b", conf.getValue("other"));
            Assert.Null(conf.getValue("eh"));

            conf.setValue("eh_key", "new");
            conf.setValue("language", "es");
            conf.save();
            // The replaced line loses its tab, and the new key is appended at the end.
            Assert.Equal(new[] { "# eh_key commented", "", "other  a b", "eh_key new", "language es" },
                File.ReadAllLines(path));
            File.Delete(path);
        }

        [Fact]
        public void MissingFileHoldsNoValuesAndIsCreatedOnSave()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            AlbevelConfigFile conf = new AlbevelConfigFile(path);
            Assert.Null(conf.getValue("eh_key"));

            conf.setValue("eh_key", "K");
            conf.save();
            Assert.Equal("K", new AlbevelConfigFile(path).getValue("eh_key"));
            File.Delete(path);
        }
    }
}
