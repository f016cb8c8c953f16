/*
 * Registers Control+Alt+F5 through RegHotKey. It then shows the flags landed as Control and Alt,
 * because the same combination is refused under another id until the first is released.
 */
using System.Windows.Forms;
using Xunit;

namespace LorraVo.Tests
{
    public class WinHotKeyTests
    {
        [Fact]
        public void RegHotKeyTakesTheFlagsInControlShiftAltWindowsOrder()
        {
            using (Form form = new Form())
            {
                WinHotKey.RegHotKey(form.Handle, 1, Keys.F5, true, false, true, false);

                Assert.False(WinHotKey.RegisterHotKey(form.Handle, 2, WinHotKey.KeyModifiers.Control | WinHotKey.KeyModifiers.Alt, Keys.F5));
                Assert.True(WinHotKey.UnregisterHotKey(form.Handle, 1));
                // Once id 1 is unregistered, the combination is free again.
                Assert.True(WinHotKey.RegisterHotKey(form.Handle, 2, WinHotKey.KeyModifiers.Control | WinHotKey.KeyModifiers.Alt, Keys.F5));
                Assert.True(WinHotKey.UnregisterHotKey(form.Handle, 2));
            }
        }
    }
}
