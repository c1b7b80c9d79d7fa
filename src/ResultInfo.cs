/*
 * What the server answers for one game (ImageService.GetWithStatusAsync): its trainers and the
 * latest threads of its forum.
 */
using System.Collections.Generic;

public sealed class ResultInfo
{
    public List<GameInfo> Trainers { get; set; }

    public List<ForumThread> LatestBoardPosts { get; set; }
}
