/*
 * Checks note files in a Notes folder: creating them with default settings and an RTF body,
 * reading the body and settings, rewriting them, and counting files. Each test starts from Create,
 * which returns the path the later calls need. A note keeps its settings block before its body.
 * One test cuts a file down to that block alone and checks that every read and write still
 * finishes.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using LorraVo.YNotes;
using Xunit;

namespace LorraVo.Tests
{
    public class NotesTests : WorkFolder
    {
        private static string Create()
        {
            return "Notes\\" + Notes.CreateNote();
        }

        private static T Within<T>(Func<T> call)
        {
            // Runs the call on a pool thread and waits five seconds, so a read that never returns
            // fails the test instead of hanging the run.
            Task<T> task = Task.Run(call);
            Assert.True(task.Wait(5000), "the call did not return");
            return task.Result;
        }

        [Fact]
        public void CreateNoteWritesTheDefaultSettingsAndAnRtfBody()
        {
            string name = Notes.CreateNote();

            Assert.Matches(@"^\d{5}\.ynt$", name);
            Assert.True(File.Exists(Path.Combine("Notes", name)));
            string[] note = Notes.GetNote("Notes\\" + name, "BgColor", "ForeColor", "Font", "CreateTime", "LastEditTime");
            string[] defaults = { "BgColor", "ForeColor", "Font" };
            YConfig.GetSettings("DefaultSettings", ref defaults);
            Assert.StartsWith(@"{\rtf", note[0]);
            // The settings start at note[1], after the body, and must equal DefaultSettings in the
            // same order.
            Assert.Equal(defaults, new[] { note[1], note[2], note[3] });
            Assert.NotEqual("", note[4]);
            Assert.NotEqual("", note[5]);
        }

        [Fact]
        public void RandomColorGivesEachNoteItsOwnBgColor()
        {
            YConfig.SetSetting("Global", "RandomColor", "True");

            string first = Notes.GetSetting(Create(), "BgColor");
            string second = Notes.GetSetting(Create(), "BgColor");

            // With RandomColor on, two new notes are expected to get different BgColor values, and
            // neither may match the configured default.
            Assert.NotEqual(first, second);
            Assert.NotEqual(YConfig.GetSetting("DefaultSettings", "BgColor"), first);
        }

        [Fact]
        public void ReadsBodyAndSettingsButOnlyGetNoteForgivesAMissingKey()
        {
            string file = Create();

            string[] note = Notes.GetNote(file, "ForeColor", "Missing");

            Assert.Equal(Notes.GetNoteContent(file), note[0]);
            Assert.Equal(YConfig.GetSetting("DefaultSettings", "ForeColor"), note[1]);
            // GetNote gives an empty string for Missing, while GetSetting on the same key throws
            // NullReferenceException.
            Assert.Equal("", note[2]);
            Assert.Equal(Notes.GetSetting(file, "ForeColor"), note[1]);
            Assert.Throws<NullReferenceException>(() => Notes.GetSetting(file, "Missing"));
        }

        [Fact]
        public void ANoteCutOffBeforeTheSeparatorIsReadToItsEndAndRewrittenWhole()
        {
            string file = Create();
            // Writes only the settings block and a newline, leaving no separator and no body.
            Action cut = () => File.WriteAllText(file, "<Settings><ForeColor>Red</ForeColor><LastEditTime /></Settings>\n");

            cut();
            // The body reads as empty while the setting still comes through. Each save below must
            // then write the whole note back.
            Assert.Equal(new[] { "", "Red" }, Within(() => Notes.GetNote(file, "ForeColor")));
            Assert.Equal("", Within(() => Notes.GetNoteContent(file)));
            Assert.Equal("Red", Within(() => Notes.GetSetting(file, "ForeColor")));
            Assert.Equal(@"{\rtf1 saved}", Within(() => { Notes.SaveNote(file, @"{\rtf1 saved}"); return Notes.GetNoteContent(file); }));
            cut();
            Assert.Equal("Blue", Within(() => { Notes.SaveNoteSetting(file, "ForeColor", "Blue"); return Notes.GetSetting(file, "ForeColor"); }));
            cut();
            Assert.Equal("Shopping", Within(() => { Notes.AddNoteSetting(file, "Title", "Shopping"); return Notes.GetSetting(file, "Title"); }));
        }

        [Fact]
        public void SaveNoteReplacesTheBodyAndStampsLastEditTime()
        {
            string file = Create();
            Notes.SaveNoteSetting(file, "LastEditTime", "old");

            Notes.SaveNote(file, @"{\rtf1 saved}");

            Assert.Equal(@"{\rtf1 saved}", Notes.GetNoteContent(file));
            // SaveNote overwrites LastEditTime with a fresh stamp, so the value set to old
            // beforehand must be gone.
            Assert.NotEqual("old", Notes.GetSetting(file, "LastEditTime"));
            Assert.NotEqual("", Notes.GetSetting(file, "CreateTime"));
        }

        [Fact]
        public void SettingsChangeAndAddWhileTheBodyStays()
        {
            string file = Create();
            string body = Notes.GetNoteContent(file);

            Notes.SaveNoteSetting(file, "ForeColor", "Red");
            Notes.AddNoteSetting(file, "Title", "Shopping");
            Notes.AddNoteSetting(file, "Title", "Second");

            // The second AddNoteSetting for Title does not replace the first, and GetNote still
            // reports Shopping.
            Assert.Equal(new[] { body, "Red", "Shopping" }, Notes.GetNote(file, "ForeColor", "Title"));
            Assert.Throws<NullReferenceException>(() => Notes.SaveNoteSetting(file, "Missing", "1"));
        }

        [Fact]
        public void CountTakesNotesOneFolderBelowButNotDeeper()
        {
            Create();
            Directory.CreateDirectory(Path.Combine("Notes", "Old", "Older"));
            File.WriteAllText(Path.Combine("Notes", "Old", "1.ynt"), "");
            File.WriteAllText(Path.Combine("Notes", "Old", "Older", "2.ynt"), "");

            // Two is the created note plus Old\1.ynt. Older\2.ynt, two folders down, is not
            // counted.
            Assert.Equal(2, Notes.GetNotesCount());
        }
    }
}
