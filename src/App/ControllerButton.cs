/*
 * A game controller button, by its XInput button flag.
 */
namespace App
{
    public enum ControllerButton
    {
        None = 0,
        LeftThumb = 0x0040,
    }
}
