/*
 * The base of the program's models that notify their views of changes: the same notification as
 * its view models.
 */
public abstract class NotifyingModel : ViewModelBase
{
}
