/*
 * A top game on the home page; flagged games are the ones the server picks first.
 */
namespace App
{
    public sealed class CoverArt
    {
        public int Titleid { get; set; }

        public string Name { get; set; }

        public bool IsFlagged { get; private set; }

        public void SetFlagged(bool flagged)
        {
            IsFlagged = flagged;
        }
    }
}
