/*
 * Kinds of SpaceWinner boss part: head, body and tail.
 */
namespace Assets.Scripts.System.Models.Bosses
{
    public enum SpaceWinnerPartType
    {
        Head,
        Body,
        Tail
    }
}
