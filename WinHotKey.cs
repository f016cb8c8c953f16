/*
 * Wraps the Win32 user32 calls that register and release system-wide hot keys for a window, and
 * adds a helper that builds the modifier mask from booleans. RegHotKey turns its flags into
 * KeyModifiers bits and passes them on to RegisterHotKey; the same window handle and id must later
 * go to UnregisterHotKey to release that key.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LorraVo
{
    public class WinHotKey
    {
        /// <summary>
        /// 在指定窗口里注册热键
        /// </summary>
        /// <param name="hWnd">要定义热键的窗口的句柄</param>
        /// <param name="id">定义热键ID（不能与其它ID重复）</param>
        /// <param name="fsModifiers">标识热键是否在按Alt、Ctrl、Shift、Windows等键时才会生效</param>
        /// <param name="vk">定义热键的内容</param>
        /// <returns>操作结果</returns>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(
            IntPtr hWnd,                //要定义热键的窗口的句柄
            int id,                     //定义热键ID（不能与其它ID重复）   
            KeyModifiers fsModifiers,   //标识热键是否在按Alt、Ctrl、Shift、Windows等键时才会生效
            Keys vk                     //定义热键的内容
            );

        /// <summary>
        /// 取消已注册的热键
        /// </summary>
        /// <param name="hWnd">要取消热键的窗口的句柄</param>
        /// <param name="id">要取消热键的ID</param>
        /// <returns>操作结果</returns>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(
            IntPtr hWnd,    //要取消热键的窗口的句柄
            int id          //要取消热键的ID
            );

        /// <summary>
        /// Values match the Win32 MOD_ALT, MOD_CONTROL, MOD_SHIFT and MOD_WIN bits, so they combine
        /// with OR, e.g. Control | Shift gives 6.
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Control = 2,
            Shift = 4,
            Windows = 8
        }
        /// <summary>
        /// 辅助方法, 用于注册热键
        /// </summary>
        /// <param name="hWnd">窗口句柄</param>
        /// <param name="id">热键的ID</param>
        /// <param name="vk">热键对应的按键</param>
        /// <param name="modifiers">与Ctrl, Shift, Alt, Windows是否构成组合键
        /// </param>
        /// <returns>操作结果</returns>
        public static bool RegHotKey(IntPtr hWnd, int id, Keys vk, params bool[] modifiers)
        {
            // Starts empty so each true flag adds exactly one bit.
            KeyModifiers kM = KeyModifiers.None;

            // The flags are read in the order Control, Shift, Alt, Windows, which is not the
            // enum's bit order; fewer than four values throws IndexOutOfRangeException and extra
            // values are ignored. For example, (true, false, true, false) gives Control | Alt = 3.
            if (modifiers[0])
            {
                kM |= KeyModifiers.Control;
            }

            if (modifiers[1])
            {
                kM |= KeyModifiers.Shift;
            }

            if (modifiers[2])
            {
                kM |= KeyModifiers.Alt;
            }

            if (modifiers[3])
            {
                kM |= KeyModifiers.Windows;
            }

            // Returns false when registration fails, for instance when the combination is already
            // taken; because SetLastError is set, Marshal.GetLastWin32Error then gives the reason.
            return WinHotKey.RegisterHotKey(hWnd, id, kM, vk);
        }
       
    }
}
