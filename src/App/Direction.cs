/*
 * Where an element is placed relative to its target, as PlacementProperties stores it.
 */
namespace App
{
    public enum Direction
    {
        LeftTop,
    }
}
