/*
 * The kind of comparer ComparerRegistry keeps for a type; nothing in the source names a member.
 */
public enum ComparerKind
{
}
