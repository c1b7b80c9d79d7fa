/*
 * Boxed constants that dependency properties take as default values, boxed once so that every
 * registration shares the same object.
 */
namespace App
{
    internal static class Defaults
    {
        public static readonly object BoxedFalse = false;

        public static readonly object BoxedZero = 0.0;
    }
}
