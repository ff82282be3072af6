using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ELLEVIK.Common;
using Xunit;

namespace Program.Tests
{
    public class SettingsTests
    {
        static T RoundTrip<T>(T value)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void DraggableCollection_GoesThroughTheFormatterWithItsValues()
        {
            DraggableItem item = new DraggableItem();
            item.Errors = new List<string> { "missing answer" };
            item.Checksum = 42;
            item.SourceName = "exam.dat";
            DraggableCollection collection = new DraggableCollection();
            collection.Entries = new List<DraggableItem> { item };

            DraggableItem loaded = Assert.Single(RoundTrip(collection).Entries);
            Assert.Equal(new[] { "missing answer" }, loaded.Errors);
            Assert.Equal(42, loaded.Checksum);
            Assert.Equal("exam.dat", loaded.SourceName);
        }

        [Fact]
        public void Config_GoesThroughTheFormatterWithItsValues()
        {
            Config config = new Config();
            config.DisplayName = "Editor";
            config.IsCached = true;
            config.CacheKey = "background.png";

            Config loaded = RoundTrip(config);
            Assert.Equal("Editor", loaded.DisplayName);
            Assert.True(loaded.IsCached);
            Assert.Equal("background.png", loaded.CacheKey);
        }
    }
}
