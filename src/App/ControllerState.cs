/*
 * Reads which buttons are held on the game controller, through XInput.
 */
using System.Runtime.InteropServices;

namespace App
{
    internal static class ControllerState
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct XInputState
        {
            public uint PacketNumber;
            public ushort Buttons;
            public byte LeftTrigger;
            public byte RightTrigger;
            public short ThumbLX;
            public short ThumbLY;
            public short ThumbRX;
            public short ThumbRY;
        }

        [DllImport("xinput1_4.dll")]
        private static extern int XInputGetState(int userIndex, out XInputState state);

        /// <summary>
        /// The buttons held on the first connected controller, or None when none is connected.
        /// </summary>
        public static ControllerButton GetPressedButtons()
        {
            for (int userIndex = 0; userIndex < 4; userIndex++)
            {
                if (XInputGetState(userIndex, out XInputState state) == 0)
                {
                    return (ControllerButton)state.Buttons;
                }
            }
            return ControllerButton.None;
        }
    }
}
