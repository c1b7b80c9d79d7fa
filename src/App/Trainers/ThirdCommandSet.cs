/*
 * One of the four command sets that CommandRegistry creates once and hands out; nothing in the
 * source shows what it holds.
 */
namespace App.Trainers
{
    public sealed class ThirdCommandSet
    {
    }
}
