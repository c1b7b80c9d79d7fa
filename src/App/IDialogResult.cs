/*
 * Content that a dialog host shows: the host sets CloseAction, and reads Result once the content
 * has called it.
 */
using System;

namespace App
{
    public interface IDialogResult<T>
    {
        T Result { get; set; }

        Action CloseAction { get; set; }
    }
}
