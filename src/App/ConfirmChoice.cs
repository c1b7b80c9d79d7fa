/*
 * The buttons a message dialog offers, and the one the user pressed.
 */
using System;

namespace App
{
    [Flags]
    public enum ConfirmChoice
    {
        None = 0,
        Ok = 1,
        Yes = 2,
        No = 4,
        Cancel = 8,
    }
}
