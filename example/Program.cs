/*
 * Walks through the library's public calls in turn and prints what each returns: config reads and
 * writes, note files, reminders, then a global hotkey. The config block runs first. The hotkey
 * block takes its window handle from a throwaway form, and disposing that form ends the run.
 */
using System;
using System.Windows.Forms;
using LorraVo;
using LorraVo.YNotes;

namespace LorraVo.Example
{
    /// <summary>
    /// Does a caller's part once for each class, in a folder that holds a copy of Config.xml.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("YConfig");
            Console.WriteLine("  Global/ShowGuide = " + YConfig.GetSetting("Global", "ShowGuide"));
            YConfig.SetSetting("Global", "RandomColor", "True");
            Console.WriteLine("  Global/RandomColor set to " + YConfig.GetSetting("Global", "RandomColor"));
            YConfig.AddSection("Hotkeys");
            YConfig.AddSetting("Hotkeys", "NewNote", "F5");
            YConfig.SetAttribs("Hotkeys", "NewNote", new[] { "Control", "Alt" }, new[] { "True", "True" });
            // Attributes are asked for by name, so attribs[0] is Control and attribs[1] is Alt, in
            // the order passed here.
            string[] attribs = YConfig.GetAttribs("Hotkeys", "NewNote", "Control", "Alt");
            Console.WriteLine("  Hotkeys/NewNote = " + YConfig.GetSetting("Hotkeys", "NewNote") + " (Control " + attribs[0] + ", Alt " + attribs[1] + ")");
            string[] defaults = { "BgColor", "ForeColor", "Font" };
            // The key names in defaults are overwritten in place by their values, so the printed
            // line shows values, not names.
            YConfig.GetSettings("DefaultSettings", ref defaults);
            Console.WriteLine("  DefaultSettings = " + string.Join(" | ", defaults));

            Console.WriteLine("Notes");
            // CreateNote returns only the file name, a five-digit name ending in .ynt, so the
            // folder is prefixed for the later calls.
            string first = "Notes\\" + Notes.CreateNote();
            string second = "Notes\\" + Notes.CreateNote();
            RichTextBox box = new RichTextBox();
            box.Text = "Buy milk";
            Notes.SaveNote(first, box.Rtf);
            Notes.SaveNoteSetting(first, "ForeColor", "Red");
            Notes.AddNoteSetting(first, "Title", "Shopping");
            foreach (string file in new[] { first, second })
            {
                // note[0] is the body, and the requested settings follow from index 1 in the order
                // asked. A key the note lacks, like Title on the second note, comes back empty.
                string[] note = Notes.GetNote(file, "Title", "BgColor", "ForeColor", "LastEditTime");
                Console.WriteLine("  " + file + ": Title '" + note[1] + "', BgColor " + note[2] + ", ForeColor " + note[3] + ", LastEditTime " + note[4] + ", body of " + note[0].Length + " characters");
            }
            Console.WriteLine("  notes counted: " + Notes.GetNotesCount());

            Console.WriteLine("YRemind");
            YRemind remind = new YRemind();
            for (int i = 0; i < 6; i++)
            {
                remind.Add(DateTime.Today.AddDays(i), "Notes\\1000" + i + ".ynt");
            }
            remind.Delete("Notes\\10002.ynt");
            // Loops to length, not reminds.Length, because the array keeps unused slots beyond the
            // stored entries.
            for (int i = 0; i < remind.length; i++)
            {
                Console.WriteLine("  " + remind.reminds[i].dateTime.ToShortDateString() + " " + remind.reminds[i].fileName);
            }

            Console.WriteLine("WinHotKey");
            using (Form form = new Form())
            {
                WinHotKey.RegHotKey(form.Handle, 1, Keys.F5, true, false, true, false);
                // Control+Alt+F5 is already held under id 1, so this second registration is
                // expected to print False.
                Console.WriteLine("  Control+Alt+F5 free after RegHotKey: " + WinHotKey.RegisterHotKey(form.Handle, 2, WinHotKey.KeyModifiers.Control | WinHotKey.KeyModifiers.Alt, Keys.F5));
                Console.WriteLine("  UnregisterHotKey: " + WinHotKey.UnregisterHotKey(form.Handle, 1));
            }
        }
    }
}
