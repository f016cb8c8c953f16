/*
 * Stores each note as a text file: an XML Settings block, a line holding only the separator text,
 * then the note's RTF body. Every reader collects lines up to that separator as the XML and treats
 * the rest as the body. Writers rebuild the file from the edited XML, the separator on its own
 * line and the body, overwriting it as UTF-8. CreateNote copies default settings from Config.xml
 * into a randomly named file under Notes, and the other methods read or update an existing file.
 */
using System;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace LorraVo.YNotes
{
	public static class Notes
	{
		public static void AddNoteSetting (string fileName, string key, string value)
		{
			//读取原内容
			StreamReader r = new StreamReader (fileName);
			string config = "";
			string l = r.ReadLine ();
			// The separator line must be matched exactly. If it is missing, the loop stops at the
			// end of the file, where ReadLine returns null.
			while (l != "$%YNotesSplit%$" && l != null) {
				config += l + "\n";
				l = r.ReadLine ();
			}
			// ReadLine has already consumed the separator, so this returns exactly the body, which
			// is written back unchanged below.
			string content = r.ReadToEnd ();
			r.Close ();
			//修改内容
			XmlDocument xml = new XmlDocument ();
			xml.LoadXml (config);
			XmlNode n_setting = xml.SelectSingleNode ("Settings");
			XmlElement n_v = xml.CreateElement (key);
			n_v.InnerText = value;
			// A new element is appended even if one with this key exists; later lookups by
			// SelectSingleNode then find the first one.
			n_setting.AppendChild (n_v);
			//写入内容
			StreamWriter w = new StreamWriter (fileName, false, System.Text.Encoding.UTF8);
			w.Write (xml.InnerXml + "\n$%YNotesSplit%$\n" + content);
			w.Close ();
		}

		public static int GetNotesCount ()
		{
			// Counts files directly in Notes plus files one level down in its subfolders; deeper
			// folders are not counted.
			int count = Directory.GetFiles ("Notes").Length;
			foreach (string dir in Directory.GetDirectories("Notes")) {
				count += Directory.GetFiles (dir).Length;
			}
			return count;
		}

		public static string MakeFileName (string path)
		{
			Random r = new Random ();
			string file;
			do{
				// Next excludes its upper bound, so names run from 10000.ynt to 99998.ynt; the
				// loop retries until no such file exists in path.
				file = r.Next (10000, 99999) + ".ynt";
			}while(File.Exists(path + "\\" + file));
			return file;
		}

		public static string CreateNote ()
		{
			XmlDocument xml = new XmlDocument ();
			xml.Load ("Config.xml");
			XmlNode n_settings = xml.SelectSingleNode ("Settings/DefaultSettings");
			XmlNode n_tmp;
			n_tmp = xml.CreateElement ("CreateTime");
			n_tmp.InnerText  = DateTime.Now.ToString ();
			n_settings.AppendChild (n_tmp);
			n_tmp = xml.CreateElement ("LastEditTime");
			n_tmp.InnerText = DateTime.Now.ToString ();
			n_settings.AppendChild (n_tmp);
			//随机颜色
			if (Boolean.Parse (YConfig.GetSetting ("Global", "RandomColor"))) {
				Random r = new Random ();
				// Each channel gets Next(0, 256), giving 0 to 255, and the colour's string form
				// replaces the copied BgColor default.
				n_settings.SelectSingleNode ("BgColor").InnerText = new ColorConverter ().ConvertToString (Color.FromArgb (r.Next (0, 256), r.Next (0, 256), r.Next (0, 256)));	
			} 
			// A temporary RichTextBox produces an empty RTF document that already carries the
			// default font and fore colour; it is disposed once the string is taken.
			RichTextBox _text = new RichTextBox ();
			_text.Text = "";
			_text.Font = (Font)new FontConverter ().ConvertFromString (YConfig.GetSetting ("DefaultSettings", "Font"));
			_text.ForeColor = (Color)new ColorConverter ().ConvertFromString (YConfig.GetSetting ("DefaultSettings", "ForeColor"));
			string _rtf = _text.Rtf;
			_text.Dispose ();
			// Only the children of DefaultSettings are wrapped in a new Settings root, which is
			// the element every reader selects.
			string _content = "<Settings>\n" + n_settings.InnerXml + "\n</Settings>\n$%YNotesSplit%$\n" + _rtf;
			if (!Directory.Exists("Notes"))
				Directory.CreateDirectory ("Notes");
			string _fileName = Notes.MakeFileName ("Notes");
			StreamWriter w = new StreamWriter ("Notes\\" + _fileName, false, System.Text.Encoding.UTF8);
			w.Write (_content);
			w.Close ();
			return _fileName;
		}

		public static string[] GetNote (string fileName, params string[] settings)
		{
			StreamReader sr = new StreamReader (fileName);
			string config = "";
			string c = sr.ReadLine ();
			while (c != "$%YNotesSplit%$" && c != null) {
				config += c + "\n";
				c = sr.ReadLine (); 
			}
			// Slot 0 holds the body and slot i+1 the value for settings[i], or an empty string if
			// that element is absent; GetNote(f, "BgColor") returns {body, colour text}.
			string[] result = new string[settings.Length + 1];
			result [0] = sr.ReadToEnd ();
			XmlDocument xml = new XmlDocument ();
			xml.LoadXml (config);
			XmlNode settingsNode = xml.SelectSingleNode ("Settings");
			for (int i = 0; i < settings.Length; i++) {
				try { 
					result [i + 1] = settingsNode.SelectSingleNode (settings [i]).InnerText;
				} catch {
					result [i + 1] = "";	
				}
			}
			sr.Close ();
			return result;
		}
		/// <summary>
		/// 获取Note数据。
		/// </summary>
		/// <returns>The note.</returns>
		/// <param name="fileName">File name.</param>
		public static string GetNoteContent (string fileName)
		{
			StreamReader sr = new StreamReader (fileName);
			string c;
			// Header lines are skipped, not kept; reading stops after the separator, or at end of
			// file, where the body comes back empty.
			do {  
				c = sr.ReadLine ();
			} while(c != "$%YNotesSplit%$" && c != null);
			string content = sr.ReadToEnd (); 
			sr.Close ();
			return content;
		}
		/// <summary>
		/// 获取便签配置项。
		/// </summary>
		/// <returns>The note setting.</returns>
		/// <param name="fileName">File name.</param>
		/// <param name="setting">Setting key.</param>
		public static string GetSetting (string fileName, string setting)
		{
			StreamReader sr = new StreamReader (fileName);
			string config = "";
			string c = sr.ReadLine ();
			while (c != "$%YNotesSplit%$" && c != null) {
				config += c + "\n";
				c = sr.ReadLine (); 
			}
			sr.Close ();
			XmlDocument xml = new XmlDocument ();
			xml.LoadXml (config);
			XmlNode settingsNode = xml.SelectSingleNode ("Settings");
			return settingsNode.SelectSingleNode (setting).InnerText;
		} 
		/// <summary>
		/// 保存Note.
		/// </summary>
		/// <param name="fileName">File name.</param>
		/// <param name="rtf">Rtf.</param>
		public static void SaveNote (string fileName, string rtf)
		{
			StreamReader sr = new StreamReader (fileName);
			string config = "";
			string c = sr.ReadLine ();
			while (c != "$%YNotesSplit%$" && c != null) {
				config += c + "\n";
				c = sr.ReadLine (); 
			}
			sr.Close ();
			XmlDocument xml = new XmlDocument ();
			xml.LoadXml (config);
			// Only LastEditTime is refreshed; the other settings are written back as read and rtf
			// replaces the whole body.
			XmlNode n_lastEdit = xml.SelectSingleNode ("Settings/LastEditTime");
			n_lastEdit.InnerText = DateTime.Now.ToString ();
			StreamWriter w = new StreamWriter (fileName, false, System.Text.Encoding.UTF8);
			w.Write (xml.InnerXml + "\n$%YNotesSplit%$\n" + rtf);
			w.Close ();
		}

		public static void SaveNoteSetting(string fileName, string key, string value){
			//读取原内容
			StreamReader r = new StreamReader (fileName);
			string config = "";
			string l = r.ReadLine ();
			while (l != "$%YNotesSplit%$" && l != null) {
				config += l + "\n";
				l = r.ReadLine ();
			}
			string content = r.ReadToEnd ();
			r.Close ();
			//修改内容
			XmlDocument xml = new XmlDocument ();
			xml.LoadXml (config);
			// The key is appended to the XPath, so it must name an existing element under
			// Settings, whose text is replaced.
			XmlNode n_setting = xml.SelectSingleNode ("Settings/"+key);
			n_setting.InnerText = value;
			//写入内容
			StreamWriter w = new StreamWriter (fileName, false, System.Text.Encoding.UTF8);
			w.Write (xml.InnerXml + "\n$%YNotesSplit%$\n" + content);
			w.Close ();
		}

	}
}
