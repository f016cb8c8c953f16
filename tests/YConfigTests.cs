/*
 * Checks reading and writing Config.xml through YConfig: resetting it, adding sections and
 * settings, and setting values and attributes and reading them back. A fresh file has no
 * RandomColor and no Hotkeys.
 */
using System;
using System.IO;
using Xunit;

namespace LorraVo.Tests
{
    public class YConfigTests : WorkFolder
    {
        [Fact]
        public void InitConfigFileWritesFreshSettings()
        {
            YConfig.InitConfigFile();

            Assert.Equal("True", YConfig.GetSetting("Global", "ShowGuide"));
            // Reading an absent setting throws NullReferenceException.
            Assert.Throws<NullReferenceException>(() => YConfig.GetSetting("Global", "RandomColor"));
            Assert.Contains("<SingleMode />", File.ReadAllText("Config.xml"));
            Assert.Contains("<MultiMode />", File.ReadAllText("Config.xml"));
        }

        [Fact]
        public void AddSectionAndSettingAreStored()
        {
            YConfig.InitConfigFile();
            YConfig.AddSection("Hotkeys");
            YConfig.AddSetting("Hotkeys", "NewNote", "F5");

            Assert.Equal("F5", YConfig.GetSetting("Hotkeys", "NewNote"));
        }

        [Fact]
        public void AddSettingToMissingSectionThrows()
        {
            YConfig.InitConfigFile();

            // Hotkeys does not exist after a reset, so adding a setting under it throws.
            Assert.Throws<NullReferenceException>(() => YConfig.AddSetting("Hotkeys", "NewNote", "F5"));
        }

        [Fact]
        public void GetSettingsReplacesKeysByValues()
        {
            string[] keys = { "ForeColor", "BgColor" };

            YConfig.GetSettings("DefaultSettings", ref keys);

            // After the call the array holds the values in key order, ForeColor's first and then
            // BgColor's.
            Assert.Equal(new[] { YConfig.GetSetting("DefaultSettings", "ForeColor"), YConfig.GetSetting("DefaultSettings", "BgColor") }, keys);
        }

        [Fact]
        public void SetSettingChangesOnlyThatSetting()
        {
            YConfig.SetSetting("Global", "RandomColor", "True");

            Assert.Equal("True", YConfig.GetSetting("Global", "RandomColor"));
            Assert.Equal("True", YConfig.GetSetting("Global", "ShowGuide"));
        }

        [Fact]
        public void AttribsAreWrittenAndReadInOrder()
        {
            YConfig.SetAttribs("Global", "ShowGuide", new[] { "x", "y" }, new[] { "10", "20", "unused" });

            // Attributes are looked up by name, so y comes first. The third value passed to
            // SetAttribs has no name to go with it, and missing reads as empty. The setting's own
            // text is untouched.
            Assert.Equal(new[] { "20", "10", "" }, YConfig.GetAttribs("Global", "ShowGuide", "y", "x", "missing"));
            Assert.Equal("True", YConfig.GetSetting("Global", "ShowGuide"));
        }
    }
}
