/*
 * The context a dialog of the program is shown in (DialogViewModel.Context).
 */
public sealed class DialogContext
{
}
