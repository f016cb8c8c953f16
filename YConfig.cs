/*
 * Stores settings in Config.xml, resolved against the current working directory, as a Settings
 * root holding section elements whose child elements are keys with text values and optional
 * attributes. InitConfigFile must create the file before the other methods are used. Each of them
 * loads the whole file again and finds its node by the path Settings/section/key. The writers save
 * the whole document straight back, so nothing is cached between calls. Lookup results are not
 * checked, so a missing section or key surfaces as a NullReferenceException.
 */
using System.Xml;

namespace LorraVo
{
	public static class YConfig
    {
        public static void InitConfigFile()
        {
            XmlDocument doc = new XmlDocument();
            XmlNode decl = doc.CreateNode(XmlNodeType.XmlDeclaration, "Settings", "");
            doc.AppendChild(decl);

            XmlNode root = doc.CreateElement("Settings");
            XmlNode global = doc.CreateElement("Global");
            XmlNode single = doc.CreateElement("SingleMode");
            XmlNode multi = doc.CreateElement("MultiMode");

            // Global starts with ShowGuide set to True, while SingleMode and MultiMode stay empty
            // until settings are added.
            global.InnerXml = "<ShowGuide>True</ShowGuide>";

            root.AppendChild(global);
            root.AppendChild(single);
            root.AppendChild(multi);

            doc.AppendChild(root);
            // Overwrites any existing Config.xml, discarding all stored settings.
            doc.Save("Config.xml");

        }

        public static void AddSection(string sectionName)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the loader from fetching external resources that the file
            // refers to.
            doc.XmlResolver = null;
            doc.Load("Config.xml");

            XmlNode root = doc.SelectSingleNode("Settings");
            XmlNode newSection = doc.CreateElement(sectionName);
            // No check for an existing section of the same name, so a duplicate can be added and
            // path lookups then return the first one.
            root.AppendChild(newSection);

            doc.Save("Config.xml");

        }

        public static void AddSetting(string sectionName, string key, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("Config.xml");

            // The names are spliced into an XPath, so they must be valid element names; for
            // example ("Global", "ShowGuide") becomes "Settings/Global/ShowGuide". Adding an
            // existing key appends a second element, and reads return the first.
            XmlNode section = doc.SelectSingleNode("Settings/" + sectionName);
            XmlNode newConfig = doc.CreateElement(key);
            newConfig.InnerText = value;
            section.AppendChild(newConfig);

            doc.Save("Config.xml");

        }

        public static string GetSetting(string sectionName, string key)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("Config.xml");

            XmlNode targetNode = doc.SelectSingleNode("Settings/" + sectionName + "/" + key);

            return targetNode.InnerText;
        }

        /// <summary>
        /// The array is both input and output: each key name is replaced in place by its value, and
        /// a missing key throws partway with earlier entries already overwritten.
        /// </summary>
        public static void GetSettings(string sectionName, ref string[] keys)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("Config.xml");

            XmlNode section = doc.SelectSingleNode("Settings/" + sectionName);

            for (int i = 0; i < keys.Length; i++)
            {
                keys[i] = section.SelectSingleNode(keys[i]).InnerText;
            }            
        }

        public static void SetSetting(string sectionName, string key, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("Config.xml");

            // Only updates an existing key; use AddSetting to create it first.
            XmlNode targetNode = doc.SelectSingleNode("Settings/" + sectionName + "/" + key);
            targetNode.InnerText = value;

            doc.Save("Config.xml");
        }

        public static string[] GetAttribs(string sectionName, string key, params string[] attribs)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("Config.xml");

            // The cast needs the path to end on an element, and each entry of the result lines up
            // by index with the requested attribute name.
            XmlElement targetNode = (XmlElement)doc.SelectSingleNode("Settings/" + sectionName + "/" + key);
            string[] result = new string[attribs.Length];

            for (int i = 0; i < attribs.Length; i++)
            {
                result[i] = targetNode.GetAttribute(attribs[i]);
            }

            return result;
        }

        public static void SetAttribs(string sectionName, string key, string[] attribNames, string[] attribValues)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("Config.xml");

            XmlElement targetNode = (XmlElement)doc.SelectSingleNode("Settings/" + sectionName + "/" + key);

            // attribValues is read at the same index, so it must be at least as long as
            // attribNames. SetAttribute adds or overwrites each attribute, and nothing is saved if
            // the loop throws.
            for (int i = 0; i < attribNames.Length; i++)
            {
                targetNode.SetAttribute(attribNames[i], attribValues[i]);
            }

            doc.Save("Config.xml");
        }
        
    }
}
