/*
 * Checks that settings, exam and shape-container types survive a BinaryFormatter round trip: each
 * test fills an object, passes it through RoundTrip, and compares the fresh copy field by field.
 * ExamFile goes a longer way, through the form CreateReader returns and back into ExamFile's
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using App.Editor;
using ELLEVIK.Common;
using Xunit;

namespace Program.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Serializes value into memory and deserializes it again, so the result is a separate
        /// object graph built only from what the formatter wrote; every type reached from value
        /// must be serializable or Serialize throws.
        /// </summary>
        static T RoundTrip<T>(T value)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                // Rewinding is required: after Serialize the position sits at the end, where
                // Deserialize would find nothing to read.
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
            config.BG2URI = "background2.png";
            config.AutoStart = true;
            config.BG1URI = "background1.png";

            Config loaded = RoundTrip(config);
            Assert.Equal("background2.png", loaded.BG2URI);
            Assert.True(loaded.AutoStart);
            Assert.Equal("background1.png", loaded.BG1URI);
        }

        [Fact]
        public void ExamFile_GoesThroughItsStoredFormWithDetailsSetsAndQuestions()
        {
            ExamFile file = new ExamFile();
            // n numbers the writable properties in the order reflection returns them, so each gets
            // a distinct value: an int property counted third gets 3, and bool properties
            // alternate between false and true.
            int n = 0;
            foreach (PropertyInfo property in typeof(ExamFile).GetProperties().Where(p => p.CanWrite))
            {
                Type type = property.PropertyType;
                n++;
                // Types other than bool, int, DateTime and string[] receive the property name as a
                // string, so each of them must accept a string or SetValue throws; the DateTime
                // branch uses n as the day, which holds only while n stays within 31.
                property.SetValue(file, type == typeof(bool) ? n % 2 == 0
                    : type == typeof(int) ? n
                    : type == typeof(DateTime) ? new DateTime(2020, 1, n)
                    : type == typeof(string[]) ? new[] { property.Name }
                    : (object)property.Name);
            }
            QuestionSet first = new QuestionSet { ELLEVIKQuestionSetTitle = "first", ELLEVIKQuestionSetTimeLimitation = 30 };
            first.AddQuestion(new Question(ExamQuestionKey.Combination, "pair them", "10", "", "folder"));
            file.Items = new List<QuestionSet> { first, new QuestionSet { ELLEVIKQuestionSetTitle = "second" } };

            // The stored form from CreateReader, not ExamFile itself, goes through the formatter,
            // and the copy is rebuilt with the constructor that takes it.
            ExamFile loaded = new ExamFile(RoundTrip(file.CreateReader()));
            foreach (PropertyInfo property in typeof(ExamFile).GetProperties())
                Assert.Equal(property.GetValue(file), property.GetValue(loaded));
            Assert.Equal(new[] { "first", "second" }, loaded.Items.Select(set => set.ELLEVIKQuestionSetTitle));
            Assert.Equal(30, loaded.Items[0].ELLEVIKQuestionSetTimeLimitation);
            Assert.Equal("pair them", loaded.GetQuestion(0).QuestionOption.QuestionContent);
            Assert.Equal(ExamQuestionKey.Combination, loaded.GetQuestion(0).QuestionType);
            // The second set never had a question added, so its Questions is expected to stay null
            // rather than become an empty list.
            Assert.Null(loaded.Items[1].Questions);
        }

        [Fact]
        public void StoredForms_GoThroughTheFormatterWithTheirValues()
        {
            CommonData data = new CommonData { id = 3, Query = ExamQuestionKey.Combination, Title = "title",
                IsRetired = true, Token = Guid.NewGuid(), ExpiresStamp = 9 };
            data.Contexts = new List<Config> { new Config { BG2URI = "background2.png" } };
            CommonData loadedData = RoundTrip(data);
            // Packing the six loaded fields into one array checks them in a single assertion;
            // Token is new on every run, so it is compared with the value just set.
            Assert.Equal(new object[] { 3, ExamQuestionKey.Combination, "title", true, data.Token, 9 },
                new object[] { loadedData.id, loadedData.Query, loadedData.Title, loadedData.IsRetired, loadedData.Token, loadedData.ExpiresStamp });
            Assert.Equal("background2.png", Assert.Single(loadedData.Contexts).BG2URI);

            GenericMethod method = new GenericMethod { Title = "method", Lookup = new Dictionary<int, int> { { 1, 2 } } };
            method.Records = new List<GenericParameter> { new GenericParameter() };
            GenericMethod loadedMethod = RoundTrip(method);
            Assert.Equal("method", loadedMethod.Title);
            Assert.Single(loadedMethod.Records);
            Assert.Equal(2, loadedMethod.Lookup[1]);

            ὥὥὥὥὥὥ entries = new ὥὥὥὥὥὥ();
            entries.l.Add(new ὦὦὦὦὦὦ { i = 1, s = "one", k = "a" });
            entries.l.Add(new ὦὦὦὦὦὦ { i = 2, s = "two", k = "b" });
            // Each loaded element is joined into one string of its three values, so the order and
            // contents of both are checked in one assertion.
            Assert.Equal(new[] { "1 one a", "2 two b" }, RoundTrip(entries).l.Select(e => e.i + " " + e.s + " " + e.k));
        }
    }
}
